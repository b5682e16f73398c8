/*
 * Base class for Caller and OperationManager, holding one private SearchIndex string.
 */
namespace ZALNODOR.src.domain
{
    public class SearchIndexHolder
    {
        private string SearchIndex;
    }
}
