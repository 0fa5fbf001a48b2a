/*
 * Holds a language's identifier and display title as two strings.
 */
namespace CommonModel.Entities.Account
{
    public class Language
    {
        public string Id { get; set; }
        public string Title { get; set; }
    }
}
