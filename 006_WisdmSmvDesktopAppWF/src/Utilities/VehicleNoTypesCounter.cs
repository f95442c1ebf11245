using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WisdmSmvDesktopAppWF.Utilities
{
    #region VehicleNoTypesCounter Class --------------------------------------

    /// <summary>
    ///     Maps a Vehicle Number Type Identifier to a number used to represent the number
    ///     of incides (sequential counts) of Vehicle Numbers by Vehicle Number Type.
    ///     
    ///     For example, assume:
    ///         We want to assign 3 Vehicle Numbers to a Vehicle Record.
    ///         The first two Vehicle Numbers are 'SERIALNO' types and
    ///         the last Vehicle Number is an 'AUTHORGEN' type. 
    /// 
    ///     When adding the first Vehicle Number, we want to set the 'Indexer' field to "1" 
    ///     for the Vehicle Number Type 'SERIALNO'.
    /// 
    ///     Then we want add the second Vehicle Number and set the 'Indexer' field to "2"
    ///     for the Vehicle Number Type 'SERIALNO', since there are two 'SERIALNO' Vehicle Numbers.
    ///     
    ///     And finally, when we add the third Vehicle Number, we want to set the 'Indexer' 
    ///     field to 1 for the Vehicle Number Type 'AUTHORGEN', since 1 is the first 'AUTHORGEN' 
    ///     Vehicle Number for this particular Vehicle Record.
    ///     
    ///     This is necesary because each Vehicle Number is classified by 'TYPE' and by indexer.
    /// 
    /// </summary>
    public class VehicleNoTypesCounter
    {
        #region Public Methods ---------------------------------------------------

        /// <summary>
        /// Numbering starts at 1 for each type id and goes up by one on each call, so SERIALNO,
        /// SERIALNO, AUTHORGEN give 1, 2, 1. Ids are compared case-sensitively, and a null id
        /// throws.
        /// </summary>
        internal int SetAndGetNextSequenceNoFor(string vehicleNumberTypeId)
        {
            int vehicleTypeSequence = 0;

            if (_typeCounters.TryGetValue(vehicleNumberTypeId, out vehicleTypeSequence))
            {
                vehicleTypeSequence++;
            }
            else
            {
                vehicleTypeSequence = 1;
            }
            // The number is stored before it is returned, so every call uses up a number.
            _typeCounters[vehicleNumberTypeId] = vehicleTypeSequence;

            return vehicleTypeSequence;
        }

        internal string SetAndGetNextSequenceNoAsStringFor(string vehicleNumberTypeId)
        {
            int vehicleTypeSequence = SetAndGetNextSequenceNoFor(vehicleNumberTypeId);

            // Counts of 100 or more have three characters, one more than Vehicle Number Sequence
            // allows.
            return vehicleTypeSequence.ToString();
        }


        #endregion


        #region Private Fields ---------------------------------------------
        /// <summary>
        /// Counts belong to this instance, so a new counter starts every type at 1 again.
        /// </summary>
        private Dictionary<string, int> _typeCounters = new Dictionary<string, int>();

        #endregion

    }
    #endregion
}
