/*
 * Checks the repositories against a SQLite file rebuilt before every test, since xUnit constructs
 * the class anew for each test and the constructor clears pooled connections, deletes the file and
 * replays Portfolio.sql with fixed seed rows. The seed numbers are chosen so every expected ID
 * list can be traced by hand: categories carry distinct sibling and overall order numbers, and
 * each seeded article copies the parent, status and flag of the category at the same loop
 * position. Coverage spans lookups, order-number queries, insert, update and delete across
 * separate repository instances, drop-downs, the top menu, the generic First, Attach and
 * SaveChanges calls, each search filter combination and error cases.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using Portfolio.Entities;
using Portfolio.Repository.ArticleCategories;
using Portfolio.Repository.Articles;
using Portfolio.Repository.Categories;
using Portfolio.Repository.Menu;
using Xunit;

namespace Portfolio.Repository.Tests
{
    // Roots 1 and 2; children 3..10 and articles 1..8 cover every mix of parent or category (1, 2), status (1, 2) and active flag.
    public class RepositoryTests
    {
        /// <summary>
        /// The same unwrapping as in the example program: the SQLite connection string inside the
        /// EF entity string.
        /// </summary>
        private readonly string _database = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Portfolio3Entities"].ConnectionString).ProviderConnectionString;

        public RepositoryTests()
        {
            // Pooled connections can keep the file open, which would make the delete fail, so they
            // are cleared first and each test starts from a missing file.
            SqliteConnection.ClearAllPools();
            File.Delete(new SqliteConnectionStringBuilder(_database).DataSource);
            var sql = new StringBuilder(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Portfolio.sql")));
            // Columns in order are ID, parent, name, sibling order, overall order, status and
            // active flag, so root 1 comes first overall (1) and root 2 last (10).
            sql.Append("INSERT INTO ArticleCategoryT VALUES (1, NULL, 'Root', 1, 1, 1, 1), (2, NULL, 'Root', 2, 10, 1, 1);");
            for (int i = 0; i < 8; i++)
            {
                // For i from 0 to 7, even i goes under root 1 and odd i under root 2, status is 1
                // for i = 0, 1, 4, 5 and 2 otherwise, i below 4 is active, and overall order runs
                // from 9 down to 2; so category 5 (i = 2) has parent 1, sibling order 3, overall
                // order 7, status 2 and is active.
                sql.AppendFormat("INSERT INTO ArticleCategoryT VALUES ({0}, {1}, 'Child {0}', {2}, {3}, {4}, {5});", i + 3, 1 + (i & 1), i + 1, 9 - i, 1 + (i >> 1 & 1), i < 4 ? 1 : 0);
                // Article i+1 takes the same parent, status and flag as category i+3, so article 3
                // sits in category 1 with status 2 and is active.
                sql.AppendFormat("INSERT INTO ArticleT VALUES ({0}, {1}, 'Site', {2}, {3});", i + 1, 1 + (i & 1), 1 + (i >> 1 & 1), i < 4 ? 1 : 0);
            }
            // Article 9, titled Other, is a fifth article in category 1 without a Site title; menu
            // item 1 points at article 1 and is active, and item 2 points at article 2 and is
            // inactive.
            sql.Append("INSERT INTO ArticleT VALUES (9, 1, 'Other', 1, 1); INSERT INTO MenuItemT VALUES (1, 1, 1), (2, 2, 0);");
            using (var connection = new SqliteConnection(_database))
            {
                connection.Open();
                // The whole script runs as one command, and Microsoft.Data.Sqlite executes its
                // statements in turn.
                new SqliteCommand(sql.ToString(), connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Joins IDs with commas so an expected list, order included, is checked in one string
        /// comparison.
        /// </summary>
        private static string Ids(IEnumerable<int> ids)
        {
            return string.Join(",", ids);
        }

        [Fact]
        public void ArticleLookup()
        {
            using var repository = new ArticlesRepository();
            Assert.Equal("Other", repository.GetArticleByIdArticle(9).Title);
            // Category 1 holds the odd seeded articles 1, 3, 5, 7 plus article 9; the IDs are
            // sorted, so repository order is not checked.
            Assert.Equal("1,3,5,7,9", Ids(repository.GetArticlesByArticleCategoriesID(1).Select(a => a.ArticleID).OrderBy(id => id)));
        }

        [Fact]
        public void ArticleInsertUpdateDelete()
        {
            var article = new ArticleT { ArticleCategoryID = 2, Title = "New", Status = 1, ActiveFlag = true };
            using (var repository = new ArticlesRepository())
            {
                // Nine articles are seeded, so the new one gets ID 10.
                Assert.Equal(10, repository.InsertArticle(article));
            }
            article.Status = 2;
            using (var repository = new ArticlesRepository())
            {
                // The update runs in a fresh repository using the entity from the insert, and the
                // new status is read back in a third one.
                repository.UpdateArticle(article);
            }
            using (var repository = new ArticlesRepository())
            {
                Assert.Equal(2, repository.GetArticleByIdArticle(10).Status);
                repository.DeleteArticle(article);
                Assert.Empty(repository.GetArticleBySearch("New", null, null, null));
            }
        }

        [Fact]
        public void CategoryLookup()
        {
            using var repository = new ArticleCategoriesRepository();
            Assert.Equal("Child 3", repository.GetArticleCategoryByIdCategory(3).Name);
            // Overall order 10 belongs to root 2.
            Assert.Equal(2, repository.GetArticleCategoryBySeqAll(10).ArticleCategoryID);
            Assert.Equal("1,2", Ids(repository.GetArticleCategoriesByIDIDCategoryIsNull(null).Select(c => c.ArticleCategoryID)));
            // Children of root 1 are the even-i rows 3, 5, 7 and 9.
            Assert.Equal("3,5,7,9", Ids(repository.GetArticleCategoriesByIDIDCategoryIsNull(1).Select(c => c.ArticleCategoryID)));
            Assert.Equal(10, repository.GetAll().Count);
        }

        [Fact]
        public void CategoryOrderNumbers()
        {
            using var repository = new ArticleCategoriesRepository();
            // Roots have sibling orders 1 and 2, root 1's children reach 7 (category 9), and the
            // largest overall order among roots is root 2's 10.
            Assert.Equal(2, repository.GetMaxSeqArticleCategoriesByIDIDCategory(null));
            Assert.Equal(7, repository.GetMaxSeqArticleCategoriesByIDIDCategory(1));
            Assert.Equal(10, repository.GetMaxSeqAllArticleCategoriesByIDIDCategory(null));
            Assert.Equal(10, repository.GetCountSeqAllArticleCategory());
            // Root 1 has four children; category 3 has none.
            Assert.Equal(4, repository.GetCountArticleCategoryChildByArticleCategoryID(1));
            Assert.Equal(0, repository.GetCountArticleCategoryChildByArticleCategoryID(3));
        }

        [Fact]
        public void CategoryInsertUpdateDelete()
        {
            var category = new ArticleCategoryT { ArticleCategoryIDID = 2, Name = "New", SeqCategory = 9, SeqAllCategory = 11, Status = 1, ActiveFlag = true };
            using (var repository = new ArticleCategoryOperRepository())
            {
                // Ten categories are seeded, so the new one is 11, and the delete brings the count
                // back to 10.
                Assert.Equal(11, repository.InsertArticleCategory(category));
            }
            category.Name = "Changed";
            using (var repository = new ArticleCategoryOperRepository())
            {
                repository.UpdateArticleCategory(category);
            }
            using (var repository = new ArticleCategoriesRepository())
            using (var operations = new ArticleCategoryOperRepository())
            {
                Assert.Equal("Changed", repository.GetArticleCategoryByIdCategory(11).Name);
                operations.DeleteArticleCategory(category);
                Assert.Equal(10, repository.GetCountSeqAllArticleCategory());
            }
        }

        [Fact]
        public void DropDownLists()
        {
            using var repository = new ArticleCategoriesDDLRepository();
            using var categories = new CategoriesRepository(new Portfolio3Entities());
            // Ordered by overall order ascending: 1 (order 1), then 10 (order 2) down to 2 (order
            // 10); the first list leaves out category 1.
            Assert.Equal("10,9,8,7,6,5,4,3,2", Ids(repository.GetArticleCategoriesDDLFormByNotArticleCategoryID(1).Select(c => c.ArticleCategoryID)));
            Assert.Equal("1,10,9,8,7,6,5,4,3,2", Ids(repository.GetArticleCategoriesDDLForm().Select(c => c.ArticleCategoryID)));
            Assert.Equal("1,10,9,8,7,6,5,4,3,2", Ids(repository.GetArticleCategoriesDDLSearch().Select(c => c.ArticleCategoryID)));
            // Active categories are the two roots and children 3 to 6; the IDs are sorted since
            // repository order is not checked.
            Assert.Equal("1,2,3,4,5,6", Ids(categories.GetCategoriesByActiveFlag().Select(c => c.ArticleCategoryID).OrderBy(id => id)));
        }

        [Fact]
        public void TopMenu()
        {
            using var repository = new MenuRepository(new Portfolio3Entities());
            // Only menu item 1 is active, so Single succeeds.
            Assert.Equal(1, repository.GetMenuItemsByActiveFlag().Single().MenuItemID);
            // Item 2 is inactive yet its article is still found, so this lookup does not filter on
            // the flag.
            Assert.Equal(2, repository.GetArticleByMenuItem(2).ArticleID);
        }

        [Fact]
        public void FirstAttachAndSaveChanges()
        {
            using (var repository = new ArticlesRepository())
            {
                Assert.Equal(9, repository.First<ArticleT>(a => a.Title == "Other").ArticleID);
                var article = new ArticleT { ArticleID = 1, ArticleCategoryID = 1, Title = "Site", Status = 1, ActiveFlag = true };
                // The attached values match seeded article 1, so only the title change is saved
                // and SaveChanges reports one entry.
                repository.Attach(article);
                article.Title = "Attached";
                Assert.Equal(1, repository.SaveChanges());
            }
            using (var repository = new ArticlesRepository())
            {
                Assert.Equal("Attached", repository.GetArticleByIdArticle(1).Title);
            }
        }

        /// <summary>
        /// Expected articles are sorted by ID, while expected categories keep repository order,
        /// ascending by overall order. Trace for (1, 1, true): only i = 0 has parent 1, status 1
        /// and the active flag, which gives article 1 and category 3.
        /// </summary>
        [Theory]
        [InlineData(null, null, null, "1,2,3,4,5,6,7,8", "10,9,8,7,6,5,4,3")]
        [InlineData(1, null, null, "1,3,5,7", "9,7,5,3")]
        [InlineData(null, 1, null, "1,2,5,6", "8,7,4,3")]
        [InlineData(null, null, true, "1,2,3,4", "6,5,4,3")]
        [InlineData(1, 1, null, "1,5", "7,3")]
        [InlineData(1, null, true, "1,3", "5,3")]
        [InlineData(null, 1, true, "1,2", "4,3")]
        [InlineData(1, 1, true, "1", "3")]
        public void ArticleAndCategorySearchesApplyEachFilterCombination(int? parent, int? status, bool? active, string articles, string categories)
        {
            using var articleRepository = new ArticlesRepository();
            using var categoryRepository = new ArticleCategoriesRepository();
            Assert.Equal(articles, Ids(articleRepository.GetArticleBySearch("Site", parent, status, active).Select(a => a.ArticleID).OrderBy(id => id)));
            Assert.Equal(categories, Ids(categoryRepository.GetArticleCategoriesBySearch("Child", parent, status, active).Select(c => c.ArticleCategoryID)));
        }

        /// <summary>
        /// Root 1's children top out at 9 (category 3); category 4 has no children, so its own
        /// overall order 8 comes back; unknown ID 99 gives 0.
        /// </summary>
        [Theory]
        [InlineData(1, 9)]
        [InlineData(4, 8)]
        [InlineData(99, 0)]
        public void MaxSeqAllFallsBackToParentThenZero(int parent, int expected)
        {
            using var repository = new ArticleCategoriesRepository();
            Assert.Equal(expected, repository.GetMaxSeqAllArticleCategoriesByIDIDCategory(parent));
        }

        [Fact]
        public void ErrorPaths()
        {
            using var repository = new ArticlesRepository();
            Assert.Throws<ArgumentNullException>(() => repository.InsertArticle(null));
            Assert.Throws<ArgumentNullException>(() => repository.DeleteArticle(null));
            // No article 99 exists, and the lookup throws InvalidOperationException rather than
            // returning null.
            Assert.Throws<InvalidOperationException>(() => repository.GetArticleByIdArticle(99));
        }
    }
}
