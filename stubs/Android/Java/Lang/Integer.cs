// Stand-in for Java.Lang.Integer of Mono.Android: a boxed int.
namespace Java.Lang
{
    public sealed class Integer : Object
    {
        public Integer(int value) : base((object)value)
        {
        }

        public int IntValue() => (int)Valor;
    }
}
