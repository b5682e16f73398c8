/*
 * Identifies a project by an integer key with an editable name. Equality compares only the key,
 * and Open hands the project to ApplicationPersistant.Instance.OpenProject.
 */
using System;

namespace ZALNODOR.src.domain.entity
{
    public class Project : IEquatable<Project>
    {
        private readonly int key;
        public string Name { get; set; }
        public int Id => key;

        public Project(int id, string name)
        {
            this.key = id;
            this.Name = name;
        }

        public void Open()
        {
            ApplicationPersistant.Instance.OpenProject(this);
        }

        public bool Equals(Project other)
        {
            return this.key == other.key;
        }
    }
}
