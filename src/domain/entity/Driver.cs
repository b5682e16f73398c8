using System;

namespace ZALNODOR.src.domain.entity
{
    /// <summary>
    /// Two drivers are equal when their keys are equal, and the key compares only the Id.
    /// </summary>
    class Driver : IEquatable<Driver>
    {
        private readonly DriverKey key;

        public int Id { get { return key.Id; } }
        public DateTime StartEmplaymentDateTime { get { return key.StartEmplayment; } }

        public string Name { get; }

        /// <summary>
        /// Throws if other is null.
        /// </summary>
        public bool Equals(Driver other)
        {
            return key.Equals(other.key);
        }

        public Driver(int id, DateTime startEmplayment, string name)
        {
            key = new DriverKey(id, startEmplayment);
            Name = name;
        }
    }
}
