// ViewDataSet: typed DataSet of the view settings. 002 only passes it to BuzaiDrawer, which keeps
// it without reading it, so it has no tables here.
using System;
using System.Data;

namespace drawDevelopment
{
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class ViewDataSet : DataSet
    {
        public ViewDataSet()
        {
            this.DataSetName = "ViewDataSet";
        }
    }
}
