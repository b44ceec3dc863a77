using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MeshMapTool.viewmodel
{
    /// <summary>
    /// ビューモデルの基底: 変更通知と後始末
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void Dispose()
        {
        }
    }
}
