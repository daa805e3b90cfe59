using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Objects;
using System.Linq;
using Portfolio.Entities;
using Portfolio.Repository.Common;
using Portfolio.Repository.Interfaces;
using Portfolio.Repository.Utility;

namespace Portfolio.Repository.Categories
{
    public class CategoriesRepository : GenericRepository, ICategoriesRepository
    {
        public CategoriesRepository(ObjectContext context) : base(context)
        {

        }


        public IList<CategoriesDropDownListV> GetCategoriesByActiveFlag()
        {
           return GetAll<CategoriesDropDownListV>().ToList<CategoriesDropDownListV>();
        }

    }
}
