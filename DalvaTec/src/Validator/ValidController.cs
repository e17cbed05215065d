/*
 * Runs a two-stage check over every File045 in the list: Validator_XMLSeq first, then
 * Validator_XML. The controller subscribes to each validator's started, error and ended events and
 * relays them to its own subscribers. Along the way it writes every message into m_LogIn, and any
 * error clears ValidResult. Subscribers must attach to the controller before calling Valid, or
 * they miss the relayed events. The event add and remove accessors update their delegate fields
 * with a compare-and-swap retry loop rather than a lock.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DalvaTec.Service;
using log4net;
using System.Web.Services;

namespace DalvaTec.Validator
{
    public class ValidController
    {
        /// <summary>
        /// Messages arrive in the order the validators raise them. Nothing here clears the builder,
        /// so calling Valid again appends to the earlier log.
        /// </summary>
        public StringBuilder m_LogIn = new StringBuilder();
        private List<File045> m_File045s;

        /// <summary>
        /// Only stores the list; a null list fails later, at the foreach in Valid.
        /// </summary>
        public ValidController(List<File045> pFile045s)
        {
            m_File045s = pFile045s;
        }
        /// <summary>
        /// Each file gets new validator instances with the three handlers wired, so one file's
        /// events never come from another file's validator. An error does not stop the loop; every
        /// file and both stages are always run.
        /// </summary>
        public void Valid()
        {
            foreach (File045 tFile045 in m_File045s)
            {
                Validator_XMLSeq tValidSeq = new Validator_XMLSeq(tFile045);
                tValidSeq.validStarted += new ValidStartedEventHandler(onValidStarted);
                tValidSeq.validError += new ValidErrorEventHandler(onValidError);
                tValidSeq.validEnded += new ValidEndedEventHandler(onValidEnded);
                tValidSeq.Valid();

                Validator_XML tValidXml = new Validator_XML(tFile045);
                tValidXml.validStarted += new ValidStartedEventHandler(onValidStarted);
                tValidXml.validError += new ValidErrorEventHandler(onValidError);
                tValidXml.validEnded += new ValidEndedEventHandler(onValidEnded);
                tValidXml.Valid();

            }
        }

        private ValidStartedEventHandler validStartedHandler;
        /// <summary>
        /// The add accessor combines the current list with the new handler and swaps it in only if
        /// the field still holds the list it read. If another thread changed the field meanwhile,
        /// CompareExchange returns that newer list and the loop retries with it.
        /// </summary>
        public event ValidStartedEventHandler validStarted
        {
            add
            {
                ValidStartedEventHandler handler = validStartedHandler;
                ValidStartedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidStartedEventHandler newHandler = (ValidStartedEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ValidStartedEventHandler>(ref validStartedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
            // Works like add but uses Delegate.Remove; removing a handler that was never added
            // yields the same list, so the loop ends after one pass.
            remove
            {
                ValidStartedEventHandler handler = validStartedHandler;
                ValidStartedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidStartedEventHandler newHandler = (ValidStartedEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ValidStartedEventHandler>(ref validStartedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        private ValidEndedEventHandler validEndedHandler;
        /// <summary>
        /// Uses the same compare-and-swap pattern as validStarted.
        /// </summary>
        public event ValidEndedEventHandler validEnded
        {
            add
            {
                ValidEndedEventHandler handler = validEndedHandler;
                ValidEndedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidEndedEventHandler newHandler = (ValidEndedEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ValidEndedEventHandler>(ref validEndedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                ValidEndedEventHandler handler = validEndedHandler;
                ValidEndedEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidEndedEventHandler newHandler = (ValidEndedEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ValidEndedEventHandler>(ref validEndedHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        private ValidErrorEventHandler validErrorHandler;
        /// <summary>
        /// Uses the same compare-and-swap pattern as validStarted.
        /// </summary>
        public event ValidErrorEventHandler validError
        {
            add
            {
                ValidErrorEventHandler handler = validErrorHandler;
                ValidErrorEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidErrorEventHandler newHandler = (ValidErrorEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ValidErrorEventHandler>(ref validErrorHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                ValidErrorEventHandler handler = validErrorHandler;
                ValidErrorEventHandler comparand;
                do
                {
                    comparand = handler;
                    ValidErrorEventHandler newHandler = (ValidErrorEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ValidErrorEventHandler>(ref validErrorHandler, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        /// <summary>
        /// The sender is passed through unchanged, so outside subscribers see the inner validator,
        /// not the controller, as the sender.
        /// </summary>
        private void onValidStarted(object sender, Args_ValidEvent args)
        {
            m_LogIn.AppendLine(args.m_Message);
            if (validStartedHandler != null)
            {
                validStartedHandler(sender, args);
            }
        }

        private void onValidEnded(object sender, Args_ValidEvent args)
        {
            // Adds the suffix and an extra newline, so each finished stage ends with a blank line
            // that separates sections in the log.
            m_LogIn.AppendLine(args.m_Message
                                    + "結束"
                                    + Environment.NewLine);
            if (validEndedHandler != null)
            {
                validEndedHandler(sender, args);
            }
        }

        /// <summary>
        /// Starts true and is only ever set to false, never reset. One error in any file keeps
        /// ValidResult false for this controller's whole life.
        /// </summary>
        private bool validResult = true;
        public bool ValidResult
        {
            get
            {
                return validResult;
            }
        }

        private void onValidError(object sender, Args_ValidEvent args)
        {
            m_LogIn.AppendLine(args.m_Message);
            validResult = false;
            if (validErrorHandler != null)
            {
                validErrorHandler(sender, args);
            }
        }
    }
}
