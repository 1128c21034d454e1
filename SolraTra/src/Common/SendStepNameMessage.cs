/*
 * Defines two message objects: a step name with a double-click flag and a user-control name, and a
 * list of Activity items. Each constructor only assigns its arguments to properties.
 */
using System.Collections.Generic;
using SolraTra.FlowXml;

namespace SolraTra.Common
{
    public class SendStepNameMessage
    {
        public string Name { get; set; }

        public bool IsDoubleClick { get; set; }


        public string UserControl { get; set; }

        public SendStepNameMessage(string name, bool isDouble, string userControl)
        {
            Name = name;
            IsDoubleClick = isDouble;
            UserControl = userControl;
        }


    }

    public class SendModifyActivittyList
    {
        public List<SolraTra.FlowXml.Activity> Activities { get; set; }

        /// <summary>
        /// Keeps the caller's list reference rather than copying the list, so later changes to that
        /// list show here.
        /// </summary>
        public SendModifyActivittyList(List<SolraTra.FlowXml.Activity> activities)
        {
            Activities = activities;
        }
    }
}
