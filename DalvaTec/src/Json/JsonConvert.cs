/*
 * Property-only data classes: one pairs a login ID with a list of agent name/ID entries; another
 * holds two result strings.
 */
using System.Collections.Generic;

namespace DalvaTec.Json
{
    public class JsonConvert
    {

    }

    public class AgentIDs
    {
        public string rtnMsg { get; set; }
        public string rtnResult { get; set; }
    }

    public class checkAgentIDsAndSinger
    {
        public string Login_ID { get; set; }
        /// <summary>
        /// Stays null until assigned, since nothing here creates the list.
        /// </summary>
        public List<Agents> Agents { get; set; }
    }

    public class Agents
    {
        public string AgentName { get; set; }
        public string AgentID { get; set; }
    }
}
