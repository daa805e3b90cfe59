/*
 * Top-menu row holding only the menu item's ID.
 */
namespace Portfolio.Entities
{
    public class MenuTopView
    {
        public int MenuItemID { get; set; }
    }
}
