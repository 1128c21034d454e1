/*
 * Holds one activity document loaded from an XML file, plus an optional review document read from
 * Review.xml in the same directory. Callers edit the activity list in place, and the activities
 * are written back to the file they came from.
 */
using SolraTra.FlowXml;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Review;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SolraTra.ViewModel
{
    public class ActivityStepMgr
    {
        private string _templateName;

        private Activitys _acts=new Activitys();

        /// <summary>
        /// Review.xml is optional. When it is absent, the review from an earlier load, or the empty
        /// initial one, stays in place.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            _templateName = fileName;
            string activepath = Path.GetDirectoryName(fileName);
            string reviewstringpath = Path.Combine(activepath, "Review.xml");
            _acts = XmlSerializerHelper.XmlDeserializeFromFile<Activitys>(fileName, Encoding.UTF8);
          
            if (File.Exists(reviewstringpath))
            {
                _review = XmlSerializerHelper.XmlDeserializeFromFile<ZbReview>(reviewstringpath, Encoding.UTF8);
            }


        }

        /// <summary>
        /// Writes only when LoadFromFile stored a path that still exists. Before any load the path
        /// is null and File.Exists returns false, so nothing is saved.
        /// </summary>
        public void SaveToFile()
        {
            if (File.Exists(_templateName))
            {
                XmlSerializerHelper.XmlSerializeToFile(_acts, _templateName, Encoding.UTF8);
            }
        }


        /// <summary>
        /// Returns the live list, so edits made through it are what SaveToFile writes.
        /// </summary>
        public List<Activity> GetActivities()
        {
            return _acts.ActivityList;
        }

        private ZbReview _review=new ZbReview();

        public ZbReview GetReview()
        {
            return _review;
        }



        public void AddActivity(Activity ac)
        {
            _acts.ActivityList.Add(ac);
        }

        public void DelActivity(Activity ac)
        {
            if (_acts.ActivityList.Contains(ac))
            {
                _acts.ActivityList.Remove(ac);
            }
        }

    }
}
