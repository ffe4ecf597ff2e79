// Stand-in for the SQL Anywhere ADO.NET client: a command's parameters, bound by position to the
// "?" placeholders, as SQL Anywhere binds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace iAnywhere.Data.AsaClient
{
    /// <summary>
    /// Only four members here, while the real client's AsaDbType has many more.
    /// </summary>
    public enum AsaDbType
    {
        VarChar,
        Integer,
        Date,
        DateTime
    }

    public class AsaParameter : DbParameter
    {
        public AsaParameter()
        {
        }

        public AsaParameter(string parameterName, AsaDbType dbType)
        {
            ParameterName = parameterName;
            DbType = dbType == AsaDbType.VarChar ? DbType.String
                : dbType == AsaDbType.Integer ? DbType.Int32
                : dbType == AsaDbType.Date ? DbType.Date
                : DbType.DateTime;
        }

        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    public class AsaParameterCollection : DbParameterCollection
    {
        private readonly List<AsaParameter> _items = new List<AsaParameter>();

        public AsaParameter Add(AsaParameter value)
        {
            _items.Add(value);
            return value;
        }

        public new AsaParameter this[int index] => _items[index];
        public new AsaParameter this[string parameterName] => _items[IndexOf(parameterName)];

        public override int Count => _items.Count;
        public override object SyncRoot => ((ICollection)_items).SyncRoot;
        public override int Add(object value) => ((IList)_items).Add(value);
        public override void AddRange(Array values) => _items.AddRange((AsaParameter[])values);
        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => ((IList)_items).Contains(value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => ((IList)_items).IndexOf(value);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => _items.Insert(index, (AsaParameter)value);
        public override void Remove(object value) => _items.Remove((AsaParameter)value);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (AsaParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOf(parameterName)] = (AsaParameter)value;
    }
}
