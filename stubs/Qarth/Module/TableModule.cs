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
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    if (type == null || !type.Name.StartsWith("TD") || !type.Name.EndsWith("Table"))
                    {
                        continue;
                    }
                    PropertyInfo property = type.GetProperty("metaData", flags);
                    FieldInfo field = type.GetField("metaData", flags);
                    TDTableMetaData meta = (property != null ? property.GetValue(null) : field != null ? field.GetValue(null) : null) as TDTableMetaData;
                    if (meta != null)
                    {
                        LoadTable(meta);
                    }
                }
            }
            isTableLoadFinish = true;
        }

        private void LoadTable(TDTableMetaData meta)
        {
            string path = FilePath.streamingAssetsPath + "config/" + meta.tableName + ".csv";
            if (!File.Exists(path))
            {
                Log.e("Table file not found: " + path);
                return;
            }
            meta.onParse(File.ReadAllBytes(path));
        }
    }
}
