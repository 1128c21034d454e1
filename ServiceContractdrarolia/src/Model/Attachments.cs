/*
 * Holds the list of Attachment entries for a project configuration.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia
{
    [Serializable]
    [XmlRoot("Attachments")]
    public class Attachments
    {
        /// <summary>
        /// Attachment elements repeat directly under Attachments, and the list starts empty.
        /// </summary>
        [XmlElement("Attachment")]
        public List<Attachment> AttachmentList { get; set; } = new List<Attachment>();
    }
}
