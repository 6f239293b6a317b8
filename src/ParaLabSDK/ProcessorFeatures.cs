/*
 * Keeps an ordered, serializable list of per-core feature objects, where a core's number is its
 * index in the list. A new instance starts with one default core. Setting NumCores throws away
 * every entry and rebuilds that many defaults. AddCore, RemoveCore and RemoveAllCores change the
 * list in place.
 */
using System;
using System.Collections.Generic;

namespace ParaLab
{
    /// <summary>
    /// Represents the features of a distributed multicomputer's core.
    /// </summary>
    [Serializable()]
    public class ProcessorFeatures
    {
        #region Fields

        /// <summary>
        /// Features of the multicomputer's cores.
        /// </summary>
        List<CoreFeatures> cores;

        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets features of the core of the multicomputer.
        /// </summary>
        public CoreFeatures this[int core]
        {
            // Core numbers run from 0 to NumCores-1; any other index makes the List indexer throw
            // ArgumentOutOfRangeException.
            get { return cores[core]; }
            set { cores[core] = value; }
        }

        /// <summary>
        /// Gets/sets the number of cores in the distributed multicore computer.
        /// </summary>
        public int NumCores
        {
            get { return cores.Count; }
            set
            {
                // Existing per-core settings are always lost, even if the count does not change:
                // setting 4 on a 4-core set gives four new default entries. A value of zero or
                // less leaves the list empty.
                cores.Clear();
                for (int i = 0; i < value; i++)
                    cores.Add(new CoreFeatures());
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ProcessorFeatures class.
        /// </summary>
        public ProcessorFeatures()
        {
            // With one default core, NumCores reads 1 before any caller configures the set.
            cores = new List<CoreFeatures>();
            cores.Add(new CoreFeatures());
        }

        #endregion

        #region Public Methods

        /// <summary> 
        /// Adds a new core feature to the set of core features.
        /// </summary> 
        /// <param name="coreFeatures">The new core to add.</param>
        public void AddCore(CoreFeatures coreFeatures)
        {
            cores.Add(coreFeatures);
        }

        /// <summary> 
        /// Removes the core feature corresponding to the core with the specified number.
        /// </summary> 
        /// <param name="core">The number of core to remove.</param>
        public void RemoveCore(int core)
        {
            // An out-of-range number throws before anything is removed. Cores after the removed
            // one each move down one index.
            cores.RemoveAt(core);
        }

        /// <summary>
        /// Removes all cores from the set of core features.
        /// </summary>
        public void RemoveAllCores()
        {
            // Leaves NumCores at 0, so the indexer fails until cores are added again.
            cores.Clear();
        }

        #endregion
    }
}
