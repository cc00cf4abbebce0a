/*
 * A plain pair of string properties, ID and Value, with no behavior.
 */
namespace BrivaNor.Admin
{
    public class Model
    {
        public string ID { get; set; }
        public string Value { get; set; }
    }
}
