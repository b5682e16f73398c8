/*
 * A driver with a read-only name and a DriverKey of id and employment start; Equals goes through
 * DriverKey, which compares Id alone, so start date and name never affect equality.
 */
using System;

namespace ZALNODOR.src.domain.entity
{
    class Driver : IEquatable<Driver>
    {
        private readonly DriverKey key;

        public int Id { get { return key.Id; } }
        public DateTime StartEmploymentDateTime { get { return key.StartEmployment; } }

        public string Name { get; }

        public bool Equals(Driver other)
        {
            return key.Equals(other.key);
        }

        public Driver(int id, DateTime startEmployment, string name)
        {
            key = new DriverKey(id, startEmployment);
            Name = name;
        }
    }
}
