/*
 * Key that pairs a driver id with an employment start date.
 */
using System;

namespace ZALNODOR.src.domain.entity
{
    class DriverKey : IEquatable<DriverKey>
    {
        public int Id { get; }
        public DateTime StartEmployment { get; }

        public DriverKey(int id, DateTime startEmployment)
        {
            Id = id;
            StartEmployment = startEmployment;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Only Id is compared and hashed, so keys that differ only in StartEmployment count as
        /// equal and share a hash code.
        /// </summary>
        public bool Equals(DriverKey other)
        {
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
