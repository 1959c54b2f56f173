// Stand-in for Qarth's TableModule (not the real framework): finds every TD...Table class with a static
// metaData and parses StreamingAssets/config/<name>.csv into it.
using System;
using System.IO;
using System.Reflection;

namespace Qarth
{
    public class TableModule : AbstractModule
    {
        public bool isTableLoadFinish;

        protected internal override void OnComAwake()
        {
            BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (!type.Name.StartsWith("TD") || !type.Name.EndsWith("Table"))
                    {
                        continue;
                    }
                    PropertyInfo property = type.GetProperty("metaData", flags);
                    TDTableMetaData meta = property?.GetValue(null) as TDTableMetaData;
                    if (meta != null)
                    {
                        meta.onParse(File.ReadAllBytes(FilePath.streamingAssetsPath + "config/" + meta.tableName + ".csv"));
                    }
                }
            }
            isTableLoadFinish = true;
        }
    }
}
