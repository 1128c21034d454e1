/*
 * Loads a review flow repository once, at construction, and keeps it in memory. GetFirstReviewFlow
 * reads from that in-memory object, and SaveData writes the whole object back to the same path
 * through XmlSerializerHelper.
 */
using System.IO;
using System.Linq;
using System.Text;
using ServiceContract.drarolia.Public;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 读写评审流程库文件
    /// </summary>
    public class ReviewFlowRepositoryManager
    {
        private readonly string _path;
        private readonly ReviewFlowRepository _repository;

        /// <summary>
        /// 文件不存在时从空库开始
        /// </summary>
        public ReviewFlowRepositoryManager(string path)
        {
            _path = path;
            // Reads with UTF-8 and DTDs prohibited. An existing file that fails to parse throws
            // from the constructor; only a missing file falls back to an empty repository.
            _repository = File.Exists(path)
                ? XmlSerializerHelper.XmlDeserializeFromFile<ReviewFlowRepository>(path, Encoding.UTF8)
                : new ReviewFlowRepository();
        }

        /// <summary>
        /// 第一个流程；库为空时为 null
        /// </summary>
        public ZbReviewFlow GetFirstReviewFlow()
        {
            // Returns whichever flow comes first in the file.
            return _repository.ReviewFlowList.FirstOrDefault();
        }

        public void SaveData()
        {
            // Overwrites the file in UTF-8, creating it if the constructor started from an empty
            // repository.
            XmlSerializerHelper.XmlSerializeToFile(_repository, _path, Encoding.UTF8);
        }
    }
}
