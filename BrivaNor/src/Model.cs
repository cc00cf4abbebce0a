/*
 * Holds a string ID paired with a string Value.
 */
using System.Drawing.Imaging;
using System.Web;

namespace BrivaNor
{
    public class Model
    {
        public string ID { get; set; }
        public string Value { get; set; }
    }
}
