using System.Linq;
using System.Text;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Review;

namespace SolraTra.Operation
{
    /// <summary>
    /// 评审方法库文件管理器
    /// </summary>
    public class ReviewMethodRepositoryMgr
    {
        /// <summary>
        /// 标书部分方法组键（推荐中标候选人内容的参数取自此组）
        /// </summary>
        private const string BiaoShuPartsGroupKey = "20000";

        private readonly ReviewMethodRepository _repository;

        /// <summary>
        /// The file is read once here.
        /// </summary>
        public ReviewMethodRepositoryMgr(string fileName)
        {
            _repository = XmlSerializerHelper.XmlDeserializeFromFile<ReviewMethodRepository>(fileName, Encoding.UTF8);
        }

        public ReviewMethodRepository GetReviewMethodRep()
        {
            // Every call returns the same instance, so changes one caller makes are seen by all
            // later calls.
            return _repository;
        }

        /// <summary>
        /// 标书部分方法组；无此组时为 null
        /// </summary>
        public Methodgroup GetBiaoShuParts()
        {
            // Groups and MethodgroupsList must be non-null. Key matching is exact, and the first
            // group with that key wins.
            return _repository.Groups.MethodgroupsList.FirstOrDefault(g => g.Key == BiaoShuPartsGroupKey);
        }
    }
}
