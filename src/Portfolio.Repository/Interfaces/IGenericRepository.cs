/*
 * Declares generic data access keyed by entity type, with ObjectContext SaveOptions: queries by
 * type or predicate, plus add, delete and attach, with changes persisted by SaveChanges. GetQuery
 * returns IQueryable that callers can compose further, while GetAll and Find return IEnumerable.
 * It extends IDisposable, so an implementation can sit in a using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity.Core.Objects;

namespace Portfolio.Repository.Interfaces
{
    internal interface IGenericRepository : IDisposable
    {
        IQueryable<TEntity> GetQuery<TEntity>() where TEntity : class;
        IEnumerable<TEntity> GetAll<TEntity>() where TEntity : class;
        IEnumerable<TEntity> Find<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class;
        TEntity Single<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class;
        TEntity First<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class;
        int Add<TEntity>(TEntity entity) where TEntity : class;
        void Delete<TEntity>(TEntity entity) where TEntity : class;
        void Attach<TEntity>(TEntity entity) where TEntity : class;
        int SaveChanges();
        void SaveChanges(SaveOptions options);
    }
}
