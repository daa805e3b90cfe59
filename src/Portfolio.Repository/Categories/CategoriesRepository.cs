/*
 * Supplies category rows for dropdown lists by pulling CategoriesDropDownListV entities through
 * the base GetAll over the ObjectContext passed to the constructor.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Portfolio.Entities;
using Portfolio.Repository.Common;
using Portfolio.Repository.Interfaces;

namespace Portfolio.Repository.Categories
{
    public class CategoriesRepository : GenericRepository, ICategoriesRepository
    {
        public CategoriesRepository(ObjectContext context) : base(context)
        {

        }


        public IList<CategoriesDropDownListV> GetCategoriesByActiveFlag()
        {
           // ToList enumerates the query here, so callers receive a filled list rather than a
           // deferred query.
           return GetAll<CategoriesDropDownListV>().ToList<CategoriesDropDownListV>();
        }

    }
}
