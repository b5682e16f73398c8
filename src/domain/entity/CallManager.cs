/*
 * CallManager is a plain pair of a public integer id and a name, both set in the constructor.
 */
using System.Security.Cryptography.X509Certificates;

namespace ZALNODOR.src.domain.entity
{
    class CallManager
    {
        public int id;
        public string Name;

        public CallManager(int id, string name)
        {
            this.id = id;
            Name = name;
        }
    }
}
