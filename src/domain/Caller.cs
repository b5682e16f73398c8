/*
 * Caller is a SearchIndexHolder that adds only a public Name field.
 */
namespace ZALNODOR.src.domain
{
    public class Caller : SearchIndexHolder
    {
        public string Name;
    }
}
