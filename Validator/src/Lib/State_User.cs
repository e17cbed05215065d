/*
 * Holds a target, an optional color and a message as public fields, which one of two constructors
 * fills.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using DalvaTec;

namespace Validator.Lib
{
    public class State_User
    {
        #region Variáveis Globais

        public string m_target;
        public string m_color;
        public string m_message;

        #endregion

        /// <summary>
        /// Leaves m_color at its default of null, so code reading m_color must handle objects built
        /// with this two-argument form.
        /// </summary>
        public State_User(string target, string message)
        {
            this.m_target = target;
            this.m_message = message;
        }

        public State_User(string target, string color, string message)
        {
            this.m_target = target;
            this.m_color = color;
            this.m_message = message;
        }
    }
}
