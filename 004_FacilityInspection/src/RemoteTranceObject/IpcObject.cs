/*
 * Remoting object that passes a string between processes: calling DataTrance raises OnTrance with
 * the string, and a null lifetime service keeps the object from expiring.
 */
using System;

namespace RemoteTranceObject
{
    /// <summary>
    /// プロセス間通信で文字列を受け渡すオブジェクト
    /// </summary>
    public class IpcObject : MarshalByRefObject
    {
        public class IpcObjectEventArg : EventArgs
        {
            public string Field { get; set; }

            public IpcObjectEventArg(string field)
            {
                Field = field;
            }
        }

        public delegate void CallEventHandler(IpcObjectEventArg e);

        public event CallEventHandler OnTrance;

        public void DataTrance(string field)
        {
            // When nothing is subscribed, the call does nothing.
            if (OnTrance != null)
            {
                OnTrance.Invoke(new IpcObjectEventArg(field));
            }
        }

        /// <summary>
        /// リース期限を無期限にする
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Under .NET Remoting, returning null gives this object an infinite lease.
            return null;
        }
    }
}
