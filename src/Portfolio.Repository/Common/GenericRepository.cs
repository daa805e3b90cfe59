/*
 * Wraps one Entity Framework ObjectContext and offers generic query and write methods for any
 * entity type. GetQuery, Add, Delete, Attach and Update name the entity set by pluralizing the CLR
 * type name in English, so each set must carry that plural name. Fetch resolves the set from the
 * type alone. Add, Delete and Update call SaveChanges at once. The repository owns its context,
 * and Dispose releases it even when a caller passed it in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Portfolio.Entities;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using Portfolio.Repository.Interfaces;

using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;

namespace Portfolio.Repository.Common
{
    public class GenericRepository : IGenericRepository
    {
        #region Declartion

        /// <summary>
        /// Dispose sets this to null, and every other member depends on it, so the repository
        /// cannot be used after disposal.
        /// </summary>
        private ObjectContext _context;
        private readonly PluralizationService _pluralizer;

        #endregion

        #region Constructor

        public GenericRepository()
            : this(new Portfolio3Entities())
        {
            this._pluralizer = PluralizationService.CreateService(CultureInfo.GetCultureInfo("en"));
        }

        public GenericRepository(ObjectContext context)
        {
            this._context = context;
            this._pluralizer = PluralizationService.CreateService(CultureInfo.GetCultureInfo("en"));
        }

        #endregion

        #region Helper

        private string GetEntityName<TEntity>() where TEntity : class
        {
            // Example: a type named Category maps to the entity set Categories.
            return this._pluralizer.Pluralize(typeof(TEntity).Name);
        }

        #endregion

        #region Get ObjectSet and ObjectQuery

        public IQueryable<TEntity> GetQuery<TEntity>() where TEntity : class
        {
            // CreateQuery treats the name as an Entity SQL expression, so this returns a query
            // over the whole set that callers compose further.
            return _context.CreateQuery<TEntity>(GetEntityName<TEntity>());
        }

        public IQueryable<TEntity> Fetch<TEntity>() where TEntity : class
        {
            // CreateObjectSet finds the set from the generic type rather than the pluralized name.
            return _context.CreateObjectSet<TEntity>();
        }

        #endregion

        #region IGenericRepository<T> Members

        public IEnumerable<TEntity> GetAll<TEntity>() where TEntity : class
        {
            return GetQuery<TEntity>().AsEnumerable<TEntity>();
        }

        public IEnumerable<TEntity> Find<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class
        {
            // The predicate runs in the store, and AsEnumerable makes any operators the caller
            // adds afterwards run in memory.
            return GetQuery<TEntity>().Where(predicate).AsEnumerable<TEntity>();
        }

        public TEntity Single<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class
        {
            // Throws InvalidOperationException when zero or several entities match, whereas First
            // returns null when nothing matches.
            return GetQuery<TEntity>().Single(predicate);
        }

        public TEntity First<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class
        {
            return GetQuery<TEntity>().Where(predicate).FirstOrDefault();
        }

        public void Delete<TEntity>(TEntity entity) where TEntity : class
        {

            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            object originalItem;

            // The key is built from the passed entity's key properties, so a detached copy with
            // the right ID is enough. TryGetObjectByKey checks the context and then the store, and
            // when nothing is found the method returns without saving.
            EntityKey key = _context.CreateEntityKey(GetEntityName<TEntity>(), entity);

            if (_context.TryGetObjectByKey(key, out originalItem))
            {
                _context.DeleteObject(originalItem);
                _context.SaveChanges();
            }
        }

        public Int32 Add<TEntity>(TEntity entity) where TEntity : class
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            _context.AddObject(GetEntityName<TEntity>(), entity);
            // SaveChanges must run before the key is built so that a store-generated ID is already
            // written onto the entity.
            _context.SaveChanges();
            EntityKey key = _context.CreateEntityKey(GetEntityName<TEntity>(), entity);

            // Only the first key member is returned, and it is cast to Int32, which assumes a
            // single integer key.
            return ((Int32)key.EntityKeyValues[0].Value);
        }

        public void Attach<TEntity>(TEntity entity) where TEntity : class
        {
            // The entity is attached as unchanged without saving, so later edits need a separate
            // SaveChanges call.
            _context.AttachTo(GetEntityName<TEntity>(), entity);
        }

        public Int32 Update<TEntity>(TEntity entity) where TEntity : class
        {
            object foundEntity;
            EntityKey key = _context.CreateEntityKey(GetEntityName<TEntity>(), entity);
            // ApplyCurrentValues copies scalar values from the passed entity onto the tracked one.
            // SaveChanges runs even when no match was found, committing any other pending changes
            // in the context.
            if (_context.TryGetObjectByKey(key, out foundEntity))
            {
                _context.ApplyCurrentValues(key.EntitySetName, entity);
            }
            _context.SaveChanges();
            return (Int32) key.EntityKeyValues[0].Value;
        }


        public int SaveChanges()
        {
            return _context.SaveChanges();
        }

        public void SaveChanges(SaveOptions options)
        {
            _context.SaveChanges(options);
        }

        #endregion

        #region Disposing
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clearing the field makes a second Dispose call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_context != null)
                {
                    _context.Dispose();
                    _context = null;
                }
            }
        }
        #endregion
    }

}
