using System;
using System.Collections.Generic;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Get the data for Status, Version, License and Platform present in the database
    /// </summary>
    public class ComputerDataForChart
    {
        /// <summary>
        /// Gets or Sets the sList.
        /// </summary>
        public static List<int> sList = new List<int>(0);
        /// <summary>
        /// Gets or Sets the vList.
        /// </summary>
        public static List<int> vList = new List<int>(0);
        /// <summary>
        /// Gets or Sets the lList.
        /// </summary>
        public static List<int> lList = new List<int>(0);
        /// <summary>
        /// Gets or Sets the pList.
        /// </summary>
        public static List<int> pList = new List<int>(0);

        /// <summary>
        /// Gets and sets List
        /// </summary>
        public List<int> statusCount { get; set; }
        /// <summary>
        /// Gets and sets list for VersionCount
        /// </summary>
        public List<int> VersionCount { get; set; }
        /// <summary>
        /// Gets and sets list for LicenseCount
        /// </summary>
        public List<int> LicenseCount { get; set; }
        /// <summary>
        /// Gets and sets list for PlatformCount
        /// </summary>
        public List<int> PlatformCount { get; set; }
        /// <summary>
        /// The computer list to be parsed
        /// </summary>
        private static ComputerViewModelCollection allComputers;
        /// <summary>
        /// The computer collection
        /// </summary>
        public ComputerViewModelCollection computers;

        /// <summary>
        /// Creates instance for data for chart
        /// </summary>
        public ComputerDataForChart()
        {
            // The statics hold whatever the last parameterized constructor stored, so a bare
            // instance re-reads the most recent chart data. The lists are shared by reference, not
            // copied: changing one through an instance changes it for every instance. Before any
            // parameterized call they are empty lists, and computers is null.
            this.statusCount = sList;
            this.LicenseCount = lList;
            this.VersionCount = vList;
            this.PlatformCount = pList;
            this.computers = allComputers;
        }

        /// <summary>
        /// Creates instance for data for chart
        /// </summary>
        /// <param name="count">List</param>
        /// <param name="lCount">List</param>
        /// <param name="vCount">List</param>
        /// <param name="pCount">List</param>
        /// <param name="computers">list of computers</param>
        public ComputerDataForChart(List<int> count, List<int> lCount,List<int> vCount,List<int> pCount, ComputerViewModelCollection computers)
        {
            this.statusCount = count;
            this.VersionCount = vCount;
            this.LicenseCount = lCount;            
            this.PlatformCount = pCount;
            this.computers = computers;
            // Storing the arguments in the statics lets later parameterless instances reuse them.
            // Each call replaces the previous set for the whole process.
            sList = count;
            vList = vCount;
            lList = lCount;
            pList = pCount;
            allComputers = computers;
        }
    }
}
