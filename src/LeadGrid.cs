using System.Collections.Generic;
using System.Windows.Forms;
using Obsalin.Shared;

namespace Obsalin
{
    /// <summary>The results grid: shows Datas, one row a lead.</summary>
    public class LeadGrid : DataGridView
    {
        List<Lead> datas = new List<Lead>();

        public List<Lead> Datas
        {
            get => datas;
            set { datas = value; RefreshDatas(); }
        }

        public void RefreshDatas()
        {
            DataSource = null;
            DataSource = datas;
        }
    }
}
