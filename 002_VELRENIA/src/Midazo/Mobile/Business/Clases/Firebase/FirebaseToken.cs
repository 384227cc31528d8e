/*
 * A plain settable holder for an integer Id, two token strings, a Fecha kept as a string, and an
 * integer Estatus.
 */
namespace Midazo.Mobile.Business.Clases.Firebase
{
    public class FirebaseToken
    {
        public int Id { get; set; }

        public string FireToken { get; set; }

        public string FireRegID { get; set; }

        public string Fecha  { get; set; }

        public int Estatus { get; set; }

        public FirebaseToken()
        {
        }

    
    }
}
