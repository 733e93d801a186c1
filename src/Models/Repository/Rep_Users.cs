/*
 * Wraps one TestEntities context for tbl_user rows; each instance owns its context from
 * construction until Dispose, and every data method works through it. Add always saves at once,
 * while the other writes save at once unless autoSave is false, in which case they stay staged
 * until Save is called on the same instance. Each data method catches every exception and turns it
 * into false, null or -1, so callers learn of failure only from the return value. Returned queries
 * are deferred and must be enumerated before the repository is disposed.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using test.Models.DomainModel;
using System.Data.Entity;

namespace test.Models.Repository
{
    public class Rep_Users : IDisposable
    {
        /// <summary>
        /// Set in the constructor and cleared by Dispose; after disposal every data method hits a
        /// null reference and reports failure through its catch.
        /// </summary>
        private TestEntities db = null;

        public Rep_Users()
        {
            this.db = new TestEntities();
        }

        /// <summary>
        /// The user gets the state passed in State_ID. A failing SaveChanges returns false.
        /// </summary>
        public bool Add(tbl_user entity,int State_ID)
        {
            try
            {
                // The State_ID argument overrides whatever the bound entity carried, e.g. a form
                // posting State_ID 3 stores 3 even if the entity held 0.
                entity.State_ID = State_ID;
                db.tbl_user.Add(entity);
                // SaveChanges returns the number of rows written, and Convert.ToBoolean maps 1 to
                // true and 0 to false; if the save throws, the entity stays tracked as Added, so a
                // later Save on this instance tries it again.
                if (Convert.ToBoolean(db.SaveChanges()))
                {
                    return true;
                }
                else
                { 
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        public bool Update(tbl_user entity, bool autoSave = true)
        {
            try
            {
                // Attach tracks the detached entity as unchanged, and marking it Modified makes
                // SaveChanges update every column for its ID; an entity whose key is already
                // tracked makes Attach throw, giving false.
                db.tbl_user.Attach(entity);
                db.Entry(entity).State = EntityState.Modified;
                // With autoSave false the update is only staged and false is returned even though
                // nothing failed.
                return autoSave ? Convert.ToBoolean(db.SaveChanges()) : false;
            }
            catch
            {
                return false;
            }
        }
        public bool Delete(tbl_user entity, bool autoSave = true)
        {
            try
            {
                // Setting Deleted on an untracked entity attaches it first, so only its key must
                // be correct.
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
                // Find looks in the context's tracked entities before querying; an unknown id
                // yields null, Entry then throws and the method returns false.
                tbl_user entity = db.tbl_user.Find(id);
                db.Entry(entity).State = EntityState.Deleted;
                return autoSave ? Convert.ToBoolean(db.SaveChanges()) : false;
            }
            catch
            {
                return false;
            }
        }
        public tbl_user Find(int id)
        {
            try
            {
                return db.tbl_user.Find(id);
            }
            catch
            {
                return null;
            }
        }
        public IQueryable<tbl_user> Where(Expression<Func<tbl_user, bool>> predicate)
        {
            try
            {
                // The predicate becomes SQL only when the result is enumerated, so it must use
                // constructs EF can translate, and its errors surface there rather than in this
                // catch.
                return db.tbl_user.Where(predicate);
            }
            catch
            {
                return null;
            }
        }
        public IQueryable<tbl_user> Select()
        {
            try
            {
                return db.tbl_user.AsQueryable();
            }
            catch
            {
                return null;
            }
        }
        public IQueryable<TResult> Select<TResult>(Expression<Func<tbl_user, TResult>> selector)
        {
            try
            {
                return db.tbl_user.Select(selector);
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
                // Runs two queries, Any and then the highest ID, e.g. IDs 3, 7 and 5 give 7; an
                // empty table gives 0 and a failure gives -1.
                return db.tbl_user.Any() ? db.tbl_user.OrderByDescending(p => p.ID).First().ID : 0;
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
                // Writes everything staged by calls made with autoSave false and returns the row
                // count, or -1 if the save throws.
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
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (db != null)
                {
                    db.Dispose();
                    // Clearing the field makes a second Dispose call do nothing.
                    db = null;
                }
            }
        }
        /// <summary>
        /// Dispose(false) skips the context, so the finalizer never touches a managed object that
        /// may already be finalized; an explicit Dispose suppresses this call.
        /// </summary>
        ~Rep_Users()
        {
            Dispose(false);
        }

    }
}
