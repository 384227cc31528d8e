// Stand-in for Java.Lang.Integer of Mono.Android: a boxed int.
namespace Java.Lang
{
    public sealed class Integer : Number
    {
        public Integer(int value) : base((object)value)
        {
        }

        public int IntValue() => (int)Valor;
    }
}
