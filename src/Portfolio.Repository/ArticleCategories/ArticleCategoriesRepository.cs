/*
 * Reads article categories through the query helpers inherited from GenericRepository. Categories
 * form a tree: a row's ArticleCategoryIDID holds its parent's ArticleCategoryID, and null marks a
 * top-level category. Search and sibling listings filter in the store through Find, then sort in
 * memory. SeqCategory is maximized within one parent group, while SeqAllCategory orders the full
 * search listing. The max and count methods return 0 when no rows match.
 */
using Portfolio.Entities;
using Portfolio.Repository.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;

namespace Portfolio.Repository.ArticleCategories
{
    public class ArticleCategoriesRepository : GenericRepository
    {
        public ArticleCategoriesRepository() { }
     public ArticleCategoriesRepository(ObjectContext context) : base(context) { }

     /// <summary>
     /// The title match always applies. Each of the three nullable filters applies only when it has
     /// a value, and the eight branches cover every null/non-null combination, with the final else
     /// taking all three. Find returns an AsEnumerable sequence, so OrderBy on SeqAllCategory runs
     /// in memory after the filtered rows are loaded. Example: pStatus 1 with the other two filters
     /// null takes the third branch and matches on Name and Status only.
     /// </summary>
     public List<ArtcileCategoriesGridV> GetArticleCategoriesBySearch(string pTitle, int? pCategoryIDID, int? pStatus, bool? pActive)
     {
         if (pCategoryIDID == null && pStatus == null && pActive == null)
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle)).OrderBy(b=>b.SeqAllCategory).ToList();
         else if (pCategoryIDID == null && pStatus == null && pActive != null)
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle) && a.ActiveFlag == pActive).OrderBy(b=>b.SeqAllCategory).ToList();
         else if (pCategoryIDID == null && pStatus != null && pActive == null)
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle) && a.Status == pStatus).OrderBy(b=>b.SeqAllCategory).ToList();
         else if (pCategoryIDID != null && pStatus == null && pActive == null)
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle) && a.ArticleCategoryIDID == pCategoryIDID).OrderBy(b => b.SeqAllCategory).ToList();
         else if (pCategoryIDID == null && pStatus != null && pActive != null)
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle) && a.ActiveFlag == pActive && a.Status == pStatus).OrderBy(b => b.SeqAllCategory).ToList();
         else if (pCategoryIDID != null && pStatus == null && pActive != null)
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle) && a.ArticleCategoryIDID == pCategoryIDID && a.ActiveFlag == pActive).OrderBy(b => b.SeqAllCategory).ToList();
         else if (pCategoryIDID != null && pStatus != null && pActive == null)
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle) && a.ArticleCategoryIDID == pCategoryIDID && a.Status == pStatus).OrderBy(b => b.SeqAllCategory).ToList();
         else
             return Find<ArtcileCategoriesGridV>(a => a.Name.Contains(pTitle) && a.ArticleCategoryIDID == pCategoryIDID && a.ActiveFlag == pActive && a.Status == pStatus).OrderBy(b => b.SeqAllCategory).ToList();
     }

     public ArticleCategoryT GetArticleCategoryByIdCategory(int pArticleCategoryID)
     {
         // Single throws when no category or more than one category has this ID.
         return Single<ArticleCategoryT>(a => a.ArticleCategoryID == pArticleCategoryID);
     }

     public ArticleCategoryT GetArticleCategoryBySeqAll(int pSeqAll)
     {
         // Throws unless exactly one category holds this SeqAllCategory value.
         return Single<ArticleCategoryT>(a => a.SeqAllCategory == pSeqAll);
     }
     public int GetMaxSeqArticleCategoriesByIDIDCategory(int? pArticleCategoryIDID)
     {

         IQueryable<Int32> seq;
         // A null argument selects top-level rows whose parent is null; any other value selects
         // only the children of that parent. The result is the highest SeqCategory in that group,
         // or 0 when the group is empty.
         seq = Fetch<ArticleCategoryT>().Where(x => (pArticleCategoryIDID == null ? x.ArticleCategoryIDID == null : x.ArticleCategoryIDID == pArticleCategoryIDID)).Select(x => x.SeqCategory);
         if (seq != null && seq.Count() > 0)
         {
             return seq.Max();           
         }
         else
         {
             return 0;
         }
     }

     /// <summary>
     /// Returns the highest SeqAllCategory among the children of the given parent. When the parent
     /// has no children, it falls back to the parent's own SeqAllCategory, and it returns 0 when
     /// neither exists. Example: parent 5 with children at 6 and 7 returns 7, while a childless
     /// parent 5 stored at 5 returns 5.
     /// </summary>
     public int GetMaxSeqAllArticleCategoriesByIDIDCategory(int? pArticleCategoryIDID)
     {
         IQueryable<Int32> seq,seqByIDCategoryID;
         seq = Fetch<ArticleCategoryT>().Where(x => (pArticleCategoryIDID == null ? x.ArticleCategoryIDID == null : x.ArticleCategoryIDID == pArticleCategoryIDID)).Select(x => x.SeqAllCategory);
         if (seq != null && seq.Count() > 0)
         {
             return seq.Max();
         }
         else
         {
             // This query matches the parent by its own ID rather than by parent ID, and Single
             // throws if several rows share that ID.
             seqByIDCategoryID = Fetch<ArticleCategoryT>().Where(x => (x.ArticleCategoryID == pArticleCategoryIDID)).Select(x => x.SeqAllCategory);
             if (seqByIDCategoryID != null && seqByIDCategoryID.Count() > 0) {
                 return seqByIDCategoryID.Single(); }
             else { 
               return 0;
             }
            
         }
     }
     /// <summary>
     /// A null argument returns the top-level categories; otherwise it returns the direct children
     /// of that parent. Either list is sorted in memory by SeqCategory.
     /// </summary>
     public List<ArticleCategoryT> GetArticleCategoriesByIDIDCategoryIsNull(int? pArticleCategoryIDID)
     {
         if (pArticleCategoryIDID == null)
             return Find<ArticleCategoryT>(a => a.ArticleCategoryIDID == null).OrderBy(b => b.SeqCategory).ToList();
         else
             return Find<ArticleCategoryT>(a => a.ArticleCategoryIDID == pArticleCategoryIDID).OrderBy(b => b.SeqCategory).ToList();
     }
     
     public List<ArticleCategoryT> GetAll()
     {
         return this.GetAll<ArticleCategoryT>().ToList();
     }
     
     public Int32 GetCountSeqAllArticleCategory()
     {
         // This counts every category row, since projecting to SeqAllCategory does not change the
         // count, and an empty table returns 0.
         IQueryable<Int32> seq = Fetch<ArticleCategoryT>().Select(x => x.SeqAllCategory);
         if (seq != null && seq.Count() > 0)
         {
             return seq.Count();
         }
         else
         {
             return 0;
         }
     }
     
     public Int32 GetCountArticleCategoryChildByArticleCategoryID(int pArticleCategoryID)
     {
         IQueryable<Int32> seq;
         // Only direct children are counted, meaning rows whose parent ID equals the argument;
         // grandchildren are not included.
         seq = Fetch<ArticleCategoryT>().Where(x => x.ArticleCategoryIDID == pArticleCategoryID).Select(x => x.SeqAllCategory);
         if (seq != null && seq.Count() > 0)
         {
             return seq.Count();
         }
         else
         {
             return 0;
         }
     }
    }
}
