/*
 * Holds one shared counter, reached through GetInstance, that hands out increasing integer ids
 * until ResetIndex sets it back to zero.
 */
namespace DORLELIO.InputStdIntfNortaZaBuild.DORLELIOSqliteEnties.Untils
{
    public sealed class IndexGeneratorSingleton
    {
        private int _index;

        private static readonly IndexGeneratorSingleton Instance;

        static IndexGeneratorSingleton()
        {
            Instance = new IndexGeneratorSingleton();
        }

        private IndexGeneratorSingleton()
        {
            ResetIndex();
        }

        public void ResetIndex()
        {
            _index = 0;
        }

        /// <summary>
        /// Increments before returning, so the first id after a reset is 1 and the next is 2.
        /// </summary>
        public int GenerateId()
        {
            _index++;
            return _index;
        }

        public static IndexGeneratorSingleton GetInstance()
        {
            return Instance;
        }
    }

}
