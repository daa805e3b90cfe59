/*
 * EF6 object context opened from the configured Portfolio3Entities connection string, with
 * Portfolio3Entities as its default container name.
 */
using System.Data.Entity.Core.Objects;

namespace Portfolio.Entities
{
    public class Portfolio3Entities : ObjectContext
    {
        public Portfolio3Entities()
            : base("name=Portfolio3Entities", "Portfolio3Entities")
        {
        }
    }
}
