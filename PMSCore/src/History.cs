using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

using ServiceContract.drarolia.Public;

/// <summary>
/// Root of History.xml; XmlSerializer needs the public parameterless constructor and settable
/// public properties to round-trip this type.
/// </summary>
[Serializable]
[XmlRoot("History", Namespace = "", IsNullable = false)]
public class History
{
    public History()
    {
        // Starts with an empty list so callers can add nodes to a fresh History, such as the one
        // returned when History.xml does not exist.
        Nodes = new List<HistoryNode>();
    }

    private List<HistoryNode> nodesField;

    [XmlArrayItem("node", IsNullable = false)]
    [XmlArray("Nodes")]
    public List<HistoryNode> Nodes
    {
        get
        {
            return this.nodesField;
        }
        set
        {
            this.nodesField = value;
        }
    }

    private string defaultCountField;

    /// <summary>
    /// Serialized as an attribute on the root element; kept as a raw string, so nothing here parses
    /// or checks it.
    /// </summary>
    [XmlAttribute]
    public string DefaultCount
    {
        get
        {
            return this.defaultCountField;
        }
        set
        {
            this.defaultCountField = value;
        }
    }
}

[System.SerializableAttribute()]
public class HistoryNode
{


    private string bzdatetimeField;

    private string bzrField;

    private string fddbrField;

    private string fhdatetimeField;

    private string fhrField;

    private string projectNameField;
    private string modifyTimeField;
    private string pathField;

    private string sectioncodeField;

    private string sectionnameField;

    private string zbcodeField;

    private string zbrField;

    private string zjzxrField;

    private string zbnameField;



    /// <summary>
    /// Serialized form of BzTime. Reading uses DateTime.Parse with the current culture, so a
    /// malformed or empty attribute throws and fails the whole load.
    /// </summary>
    [XmlAttribute()]
    public string bzdatetime
    {
        get
        {
            // Fixed 24-hour format, e.g. 2:05:09 PM on the 3rd of March becomes "...-03-03
            // 14:05:09", so the file sorts and parses the same everywhere.
            return BzTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
        set
        {
            BzTime = DateTime.Parse(value);
        }
    }

    [XmlAttribute()]
    public string bzr
    {
        get
        {
            return this.bzrField;
        }
        set
        {
            this.bzrField = value;
        }
    }

    [XmlAttribute()]
    public string fddbr
    {
        get
        {
            return this.fddbrField;
        }
        set
        {
            this.fddbrField = value;
        }
    }

    [XmlAttribute()]
    public string fhdatetime
    {
        get
        {
            return this.fhdatetimeField;
        }
        set
        {
            this.fhdatetimeField = value;
        }
    }

    [XmlAttribute()]
    public string fhr
    {
        get
        {
            return this.fhrField;
        }
        set
        {
            this.fhrField = value;
        }
    }
    [XmlAttribute()]
    public string ProjectName
    {
        get { return projectNameField; }
        set { projectNameField = value; }
    }

    /// <summary>
    /// 历史日期
    /// </summary>
    [XmlIgnore]
    public DateTime HistoryTime { get; set; }

    /// <summary>
    /// 编制日期
    /// </summary>
    [XmlIgnore]
    public DateTime BzTime { get; set; }

    /// <summary>
    /// Serialized form of HistoryTime in the same "yyyy-MM-dd HH:mm:ss" format; an unparsable value
    /// throws during deserialization.
    /// </summary>
    [XmlAttribute()]
    public string ModifyTime
    {
        get { return HistoryTime.ToString("yyyy-MM-dd HH:mm:ss"); }
        set { HistoryTime = DateTime.Parse(value); }
    }
    [XmlAttribute()]
    public string Path
    {
        get { return pathField; }
        set { pathField = value; }
    }


    [XmlAttribute()]
    public string sectioncode
    {
        get
        {
            return this.sectioncodeField;
        }
        set
        {
            this.sectioncodeField = value;
        }
    }

    [XmlAttribute()]
    public string sectionname
    {
        get
        {
            return this.sectionnameField;
        }
        set
        {
            this.sectionnameField = value;
        }
    }

    [XmlAttribute()]
    public string zbcode
    {
        get
        {
            return this.zbcodeField;
        }
        set
        {
            this.zbcodeField = value;
        }
    }

    [XmlAttribute()]
    public string zbr
    {
        get
        {
            return this.zbrField;
        }
        set
        {
            this.zbrField = value;
        }
    }

    [XmlAttribute()]
    public string zjzxr
    {
        get
        {
            return this.zjzxrField;
        }
        set
        {
            this.zjzxrField = value;
        }
    }

    [XmlAttribute()]
    public string zbname
    {
        get
        {
            return this.zbnameField;
        }
        set
        {
            this.zbnameField = value;
        }
    }


}

public static class HistoryHelper
{
    /// <summary>
    /// 获取History.xml文件
    /// </summary>
    public static History LoadHistorys()
    {
        // The history file lives in AppHelper.AppDir, not the install folder used for ToolBar.xml.
        var preFile = Path.Combine(AppHelper.AppDir, "History.xml");

        if (File.Exists(preFile))
        {
            return LoadHistorys(preFile);
        }
        else
        {
            // A missing file is not an error: the caller gets an empty history. A present but
            // invalid file still throws from deserialization.
            return new History();
        }
    }

    /// <summary>
    /// 保存History.xml文件
    /// </summary>
    /// <param name="hs"></param>
    public static void SaveHistorys(History hs)
    {
        var preFile = Path.Combine(AppHelper.AppDir, "History.xml");

        SaveHistorys(preFile, hs);


    }


    /// <summary>
    /// The reader is not disposed separately; disposing the FileStream in the using block closes
    /// the underlying file.
    /// </summary>
    private static History LoadHistorys(string fileName)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(History));

        using (FileStream fs = File.OpenRead(fileName))
        {
            XmlTextReader reader = new XmlTextReader(fs);
            // With no resolver, external entities and DTD references in the file are not fetched.
            reader.XmlResolver = null;

            return (History)serializer.Deserialize(reader);
        }
    }

    private static void SaveHistorys(string fileName, History hs)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(History));

        // FileMode.Create truncates any existing History.xml, so a failure part way through
        // serialization leaves a partial file.
        FileStream fs = new FileStream(fileName, FileMode.Create);

        serializer.Serialize(fs, hs);

        // Close is skipped if Serialize throws, leaving the handle open until the stream is
        // finalized.
        fs.Close();

    }
}
