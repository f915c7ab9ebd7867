using System;

namespace PredictiveTyper.Util
{
    /// <summary>
    /// Base of the observable repositories: NotifyObservers raises Changed for every subscriber.
    /// </summary>
    [Serializable]
    public class Subject
    {
        [field: NonSerialized]
        public event EventHandler Changed;

        public void NotifyObservers()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
