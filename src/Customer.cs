/*
 * Plain settable properties with no logic; as a grid DataSource, IMAGE shows as an image column
 * and ONOFF as a check box.
 */
using System.Drawing;

namespace IxveVia
{
    // 设备列表的一行
    public class Customer
    {
        public int ID { get; set; }
        public string USBID { get; set; }
        public Image IMAGE { get; set; }
        public string USBNAME { get; set; }
        public string CONTENT { get; set; }
        public string STATUS { get; set; }
        public bool ONOFF { get; set; }
    }
}
