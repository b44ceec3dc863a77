using System;
using System.ComponentModel;

namespace MeshMapTool.viewmodel
{
    /// <summary>
    /// ビューモデルの基底: 変更通知と後始末
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void Dispose()
        {
        }
    }
}
