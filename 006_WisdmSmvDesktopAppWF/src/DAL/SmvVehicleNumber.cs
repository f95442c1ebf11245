/*
 * Holds one vehicle number with its type code and sequence, all as strings.
 */
namespace WisdmSmvDesktopAppWF.DAL
{
  public class SmvVehicleNumber
  {
    public string number { get; set; }
    public string type_id { get;set; }
    public string sequence { get;set; }
  }
}
