/*
 * Serves the top menu from views through the inherited generic queries, using the context supplied
 * by the caller.
 */
using Portfolio.Repository.Common;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using Portfolio.Repository.Interfaces;
using Portfolio.Entities;

namespace Portfolio.Repository.Menu
{
    public class MenuRepository : GenericRepository, IMenuRepository
    {
        public MenuRepository(System.Data.Entity.Core.Objects.ObjectContext context) : base(context) { }

        public IList<MenuTopView> GetMenuItemsByActiveFlag()
        {
           // Takes every MenuTopView row with no filter here, and ToList copies the rows into the
           // IList callers get.
           return this.GetAll<MenuTopView>().ToList();
        }

        public MenuTopArticleV GetArticleByMenuItem(int menuItemID)
        {
            // Looks up the article view row whose MenuItemID equals menuItemID through the
            // inherited Single.
            return this.Single<MenuTopArticleV>(c => c.MenuItemID == menuItemID);
        }
    }
}
