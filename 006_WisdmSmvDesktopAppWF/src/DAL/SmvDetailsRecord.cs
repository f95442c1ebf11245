/*
 * Holds one vehicle's details as plain string fields, with its vehicle numbers in a list that
 * starts empty and cannot be replaced from outside, so callers add to it instead of assigning it.
 */
using System.Collections.Generic;

namespace WisdmSmvDesktopAppWF.DAL
{
  public class SmvDetailsRecord
  {
    public string item_id { get; set; }
    public string vin { get; set; }
    public string make { get; set; }
    public string model { get; set; }
    public string registration_mark { get; set; }
    public string registration_country_id { get; set; }
    public string color_id { get; set; }
    public string db_review_date { get; set; }
    public string theft_country_id { get; set; }
    public string theft_date { get; set; }
    public string office_reference { get; set; }
    public string national_reference { get; set; }

    public List<SmvVehicleNumber> numbers
    {
      get { return _numbers; }
      private set { _numbers = value; }
    }
    /// <summary>
    /// Initialised here so numbers is not null on a new record.
    /// </summary>
    private List<SmvVehicleNumber> _numbers = new List<SmvVehicleNumber>();
  }
}
