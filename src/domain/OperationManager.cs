/*
 * OperationManager is a SearchIndexHolder with a single private Name field and nothing else.
 */
namespace ZALNODOR.src.domain
{
    class OperationManager : SearchIndexHolder
    {
        private string Name;
    }
}
