/*
 * Gives mapped models helpers that open a TableAdapter<T> for a single operation and dispose it
 * when the block exits, even if the operation throws. Save works on the current instance.
 * WithAdapter, Delete, Read and Get are static and pass the adapter, or the given arguments,
 * straight through.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [System.Serializable]
    public abstract class TableBase<T>
    {
        public virtual void Save()
        {
            using (TableAdapter<T> model = TableAdapter<T>.Open())
            {
                // Passes this instance to CreateUpdate, which inserts or updates its row.
                model.CreateUpdate(this);
            }
        }

        public static void WithAdapter(System.Action<TableAdapter<T>> action)
        {
            using (TableAdapter<T> model = TableAdapter<T>.Open())
            {
                // Lets the caller run several operations on one adapter before it is disposed.
                action(model);
            }
        }

        public static void Delete(params object[] args)
        {
            using (TableAdapter<T> model = TableAdapter<T>.Open())
            {
                // The args are forwarded unchanged to the adapter's Delete.
                model.Delete(args);
            }
        }

        public static T Read(params object[] args)
        {
            using (TableAdapter<T> model = TableAdapter<T>.Open())
            {
                // The value from Read is returned after the adapter has been disposed.
                return model.Read(args);
            }
        }
        
        /// <summary>
        /// 查询函数提取
        /// </summary>
        public static TReturn Get<TReturn>(System.Func<TableAdapter<T>,TReturn> action) where TReturn : class
        {
            // TReturn is limited to reference types, and the adapter is disposed before the caller
            // receives the result.
            using (TableAdapter<T> model = TableAdapter<T>.Open())
            {
                return action(model);
            }
        }
    }
}
