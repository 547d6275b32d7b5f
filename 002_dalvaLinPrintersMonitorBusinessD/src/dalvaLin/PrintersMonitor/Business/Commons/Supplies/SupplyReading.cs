/*
 * Holds one reading of a device's supplies: the page counters at that moment and a list of
 * SupplyHistoric entries. AreThereDifs compares this stored reading with a newer one and reports
 * whether anything changed. It matches entries by ClientControlID, or by supply type and color
 * when the first new entry has an empty id. Each helper looks up one new entry in the stored list.
 * It returns true at the first differing field or when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.Commons.Supplies
{
    public class SupplyReading
    {
        private int _id;
        private int _printerDeviceID;
        private int _counterTotal;
        private int _counterColor;
        private DateTime _dateTimeRead;
        private List<SupplyHistoric> _suppliesHistorics;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int PrinterDeviceID
        {
            get { return _printerDeviceID; }
            set { _printerDeviceID = value; }
        }

        public int CounterTotal
        {
            get { return _counterTotal; }
            set { _counterTotal = value; }
        }

        public int CounterColor
        {
            get { return _counterColor; }
            set { _counterColor = value; }
        }

        public DateTime DateTimeRead
        {
            get { return _dateTimeRead; }
            set { _dateTimeRead = value; }
        }

        public List<SupplyHistoric> SuppliesHistorics
        {
            get { return _suppliesHistorics; }
            set { _suppliesHistorics = value; }
        }
           
        /// <summary>
        /// Stamps the current time and starts with an empty, non-null list, so AreThereDifs can
        /// count it right away.
        /// </summary>
        public SupplyReading()
        {
            _id = 0;
            _printerDeviceID = 0;
            _counterTotal = 0;
            _counterColor = 0;
            _dateTimeRead = DateTime.Now;
            _suppliesHistorics = new List<SupplyHistoric> ();
        }

        /// <summary>
        /// Returns true as soon as a difference shows up: a different entry count, or any new entry
        /// that has no match or differs in a compared field. A null newReading or a null list
        /// throws when Count is read.
        /// </summary>
        public bool AreThereDifs(SupplyReading newReading)
        {
            bool flag;

            if (_suppliesHistorics.Count != newReading.SuppliesHistorics.Count)
            {
                return true;
            }

            // The first new entry decides the matching mode for the whole list. If its
            // ClientControlID is not the empty string, every new entry is matched by id.
            if (newReading.SuppliesHistorics.Count > 0)
            {
                if (newReading.SuppliesHistorics[0].ClientControlID != "")
                {
                    foreach (SupplyHistoric newSupplyHistoric in newReading.SuppliesHistorics)
                    {
                        flag = this.VerifyByClientControlID(newSupplyHistoric);

                        if (flag == true)
                        {
                            return true;
                        }
                    }

                    // Equal counts and every id matched without change means no difference, and
                    // the type and color pass is skipped. Example: stored ids "1","2" and new ids
                    // "1","3" give a match for "1", then no match for "3", so the result is true.
                    return false;
                }
            }

            // Used when the new list is empty or its first id is empty. With two empty lists the
            // loop does nothing and the result is false.
            foreach (SupplyHistoric newSupplyHistoric in newReading.SuppliesHistorics)
            {
                flag = this.VerifyByTypeAndColor(newSupplyHistoric);

                if (flag == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the first stored entry with the same ColorValue and SupplyTypeID. It returns true
        /// if capacity, id, description, part number, serial or StatusRemain differ, and false if
        /// all are equal. If no stored entry matches, it also returns true.
        /// </summary>
        private bool VerifyByTypeAndColor(SupplyHistoric newSupplyHistoric)
        {
            foreach (SupplyHistoric supplyHistoric in _suppliesHistorics)
            {
                if (newSupplyHistoric.ColorValue == supplyHistoric.ColorValue && newSupplyHistoric.SupplyTypeID == supplyHistoric.SupplyTypeID)
                {
                    // For these two color values, an entry must also have the same description to
                    // count as a match. Otherwise the loop moves on to the next stored entry.
                    if ((newSupplyHistoric.ColorValue == "other" || newSupplyHistoric.ColorValue == "NoApply") && newSupplyHistoric.Description != supplyHistoric.Description)
                    {
                        continue;
                    }

                    if (supplyHistoric.Capacity != newSupplyHistoric.Capacity)
                    {
                        return true;
                    }

                    if (supplyHistoric.ClientControlID != newSupplyHistoric.ClientControlID)
                    {
                        return true;
                    }

                    if (supplyHistoric.Description != newSupplyHistoric.Description)
                    {
                        return true;
                    }

                    if (supplyHistoric.PartNumber != newSupplyHistoric.PartNumber)
                    {
                        return true;
                    }

                    if (supplyHistoric.SerialNumber != newSupplyHistoric.SerialNumber)
                    {
                        return true;
                    }

                    if (supplyHistoric.StatusRemain != newSupplyHistoric.StatusRemain)
                    {
                        return true;
                    }

                    // Only the first matching stored entry is compared. Later entries with the
                    // same key are not looked at.
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Works like VerifyByTypeAndColor but matches on ClientControlID. Color and type are added
        /// to the compared fields, and there is no description rule for special colors.
        /// </summary>
        private bool VerifyByClientControlID(SupplyHistoric newSupplyHistoric)
        {
            foreach (SupplyHistoric supplyHistoric in _suppliesHistorics)
            {
                if (newSupplyHistoric.ClientControlID == supplyHistoric.ClientControlID)
                {
                    if (supplyHistoric.Capacity != newSupplyHistoric.Capacity)
                    {
                        return true;
                    }

                    if (supplyHistoric.ColorValue != newSupplyHistoric.ColorValue)
                    {
                        return true;
                    }

                    if (supplyHistoric.SupplyTypeID != newSupplyHistoric.SupplyTypeID)
                    {
                        return true;
                    }

                    if (supplyHistoric.Description != newSupplyHistoric.Description)
                    {
                        return true;
                    }

                    if (supplyHistoric.PartNumber != newSupplyHistoric.PartNumber)
                    {
                        return true;
                    }

                    if (supplyHistoric.SerialNumber != newSupplyHistoric.SerialNumber)
                    {
                        return true;
                    }

                    if (supplyHistoric.StatusRemain != newSupplyHistoric.StatusRemain)
                    {
                        return true;
                    }

                    // Only the first stored entry with this id is compared.
                    return false;
                }
            }

            // No stored entry has this id, so it counts as a difference.
            return true;
        }
    }
}
