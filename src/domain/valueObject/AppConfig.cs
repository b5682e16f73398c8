/*
 * Serializable config holding one nullable int, LatestOpenProject.
 */
using System;

namespace ZALNODOR.src.domain.valueObject
{
    [Serializable]
    public class AppConfig
    {
        public int? LatestOpenProject;
    }
}
