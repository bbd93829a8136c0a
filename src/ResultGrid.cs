using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Obsalin
{
    // The results grid: a column for each field of Lead, a row for each lead of Datas.
    public class ResultGrid : DataGridView
    {
        static readonly PropertyInfo[] Fields = typeof(Lead).GetProperties();
        List<Lead> datas;

        public ResultGrid()
        {
            foreach (var field in Fields) Columns.Add(field.Name, field.Name);
            Datas = new List<Lead>();
        }

        public List<Lead> Datas
        {
            get => datas;
            set { datas = value; Rows.Clear(); value.ForEach(Show); }
        }

        public void AddData(Lead lead)
        {
            datas.Add(lead);
            Show(lead);
        }

        void Show(Lead lead) => Rows.Add(Fields.Select(x => x.GetValue(lead)).ToArray());
    }
}
