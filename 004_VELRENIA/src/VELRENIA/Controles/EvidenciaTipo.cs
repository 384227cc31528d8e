/*
 * Three evidence kinds with implicit values zero, one and two.
 */
namespace VELRENIA.Controles
{
    public enum EvidenciaTipo
    {
        Video, Fotografia, Audio
    }
}
