/*
 * Maps rows of table "xOrg", on the OrgTable base, with long primary key Id and long columns Fid,
 * Mid and Pid.
 */
using System.Xml.Serialization;
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xOrg")]
    public class XOrg : OrgTable<XOrg>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

       
    }
}
