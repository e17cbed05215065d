/*
 * Event data that carries one name string, which the constructor stores in a public field.
 */
using System;

namespace CaseReview
{
    public class CallbackEventArgs : EventArgs
    {
        public string FromName;

        public CallbackEventArgs(string fromName)
        {
            this.FromName = fromName;
        }
    }
}
