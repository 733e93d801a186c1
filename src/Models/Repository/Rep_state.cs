/*
 * Wraps one TestEntities context for tbl_State rows with the same contract as the user repository:
 * the instance owns its context until Dispose, writes save at once unless autoSave is false, and
 * each data method swallows exceptions into false, null or -1. Returned queries stay bound to this
 * context and must be enumerated before it is disposed.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using test.Models.DomainModel;
using System.Data.Entity;

namespace test.Models.Repository
{
    public class Rep_state : IDisposable
    {
        /// <summary>
        /// Created in the constructor and nulled by Dispose, after which every data method fails
        /// into its catch.
        /// </summary>
        private TestEntities db = null;

        public Rep_state()
        {
            this.db = new TestEntities();
        }
        public bool Add(tbl_State entity, bool autoSave = true)
        {
            try
            {
                db.tbl_State.Add(entity);
                // SaveChanges returns the rows written, so one new state gives 1 and true; with
                // autoSave false the insert waits for Save and false is returned.
                return autoSave ? Convert.ToBoolean(db.SaveChanges()) : false;
            }
            catch
            {
                return false;
            }
        }
        public bool Update(tbl_State entity, bool autoSave = true)
        {
            try
            {
                db.tbl_State.Attach(entity);
                // Marking the attached entity Modified updates all its columns by State_ID; if
                // another instance with the same key is already tracked, Attach throws and false
                // is returned.
                db.Entry(entity).State = EntityState.Modified;
                return autoSave ? Convert.ToBoolean(db.SaveChanges()) : false;
            }
            catch
            {
                return false;
            }
        }
        public bool Delete(tbl_State entity, bool autoSave = true)
        {
            try
            {
                // An untracked entity is attached by this assignment, so a new object holding only
                // the right State_ID is enough to delete the row.
                db.Entry(entity).State = EntityState.Deleted;
                return autoSave ? Convert.ToBoolean(db.SaveChanges()) : false;
            }
            catch
            {
                return false;
            }
        }
        public bool Delete(int id, bool autoSave = true)
        {
            try
            {
                // A missing id makes Find return null, Entry then throws, and the catch returns
                // false.
                tbl_State entity = db.tbl_State.Find(id);
                db.Entry(entity).State = EntityState.Deleted;
                return autoSave ? Convert.ToBoolean(db.SaveChanges()) : false;
            }
            catch
            {
                return false;
            }
        }
        public tbl_State Find(int id)
        {
            try
            {
                // Returns an already tracked instance without a query when one exists, otherwise
                // loads it, or null when no row matches.
                return db.tbl_State.Find(id);
            }
            catch
            {
                return null;
            }
        }
        public IQueryable<tbl_State> Where(Expression<Func<tbl_State, bool>> predicate)
        {
            try
            {
                return db.tbl_State.Where(predicate);
            }
            catch
            {
                return null;
            }
        }
        public IQueryable<tbl_State> Select()
        {
            try
            {
                return db.tbl_State.AsQueryable();
            }
            catch
            {
                return null;
            }
        }
        public IQueryable<TResult> Select<TResult>(Expression<Func<tbl_State, TResult>> selector)
        {
            try
            {
                // The selector is translated into SQL only when the result is enumerated, so only
                // projections EF can translate work.
                return db.tbl_State.Select(selector);
            }
            catch
            {
                return null;
            }
        }
        public int GetLastIdentity()
        {
            try
            {
                // Empty table gives 0, a failure gives -1, otherwise the largest State_ID, e.g. 2,
                // 9 and 4 give 9.
                return db.tbl_State.Any() ? db.tbl_State.OrderByDescending(p => p.State_ID).First().State_ID : 0;
            }
            catch
            {
                return -1;
            }
        }
        public int Save()
        {
            try
            {
                // Flushes changes staged with autoSave false; -1 tells a failed save apart from 0
                // rows written.
                return db.SaveChanges();
            }
            catch
            {
                return -1;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// With disposing false nothing is released, because the context is a managed object the
        /// finalizer must not touch.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (db != null)
                {
                    db.Dispose();
                    db = null;
                }
            }
        }
        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~Rep_state()
        {
            Dispose(false);
        }
    }
}
