// Stand-in for Qarth's TDTableMetaData (not the real framework): a table's name and parse function.
using System;

namespace Qarth
{
    public class TDTableMetaData
    {
        public readonly Action<byte[]> onParse;
        public readonly string tableName;

        public TDTableMetaData(Action<byte[]> parse, string name)
        {
            onParse = parse;
            tableName = name;
        }
    }
}
