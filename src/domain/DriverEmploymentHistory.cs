/*
 * Keeps a set of Driver employment records and, for each driver Id, returns the record with the
 * latest StartEmploymentDateTime. If several records share that latest time, First takes whichever
 * the set enumerates first.
 */
using ZALNODOR.src.domain.entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNODOR.src.domain
{
    class DriverEmploymentHistory
    {
        public List<Driver> WorkersNow
        {
            get
            { 
                // ドライバーIDでグルーピングして各ドライバーの中で最も開始日時が最も大きいものを抽出する
                // = 最新の雇用開始日時を取得する
                return this.Drivers
                    .GroupBy(d => d.Id)
                    .Select(d => d.First(ddd => ddd.StartEmploymentDateTime.Equals(d.Max(dd => dd.StartEmploymentDateTime)))).ToList();
            }
        }
        
        /// <summary>
        /// The HashSet skips an added record that Driver's equality treats as already held.
        /// </summary>
        private HashSet<Driver> Drivers = new HashSet<Driver>();

        public void AddDriver(Driver driver)
        {
            this.Drivers.Add(driver);
        }
    }
}
