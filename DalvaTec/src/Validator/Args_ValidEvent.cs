/*
 * Event data for validation: a message set at construction, plus an isResumeNext flag that is
 * false by default and that handlers may set.
 */
using System;


namespace DalvaTec.Validator
{
    public class Args_ValidEvent :EventArgs
    {
        public string m_Message { get; set; }
        public Args_ValidEvent(string arg)
        {
            this.m_Message = arg;
        }
        public bool isResumeNext= false;
    }
}
