/*
 * Plain settable name and number pair for one contact.
 */
namespace GalveVel
{
    public class ContactInfo
    {
        public string Name { get; set; }
        public string Number { get; set; }
    }
}
