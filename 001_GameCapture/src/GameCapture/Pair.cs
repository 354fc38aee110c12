namespace GameCapture
{
    /// <summary>
    /// Two values kept together.
    /// </summary>
    public class Pair<T1, T2>
    {
        public T1 one;
        public T2 two;

        public Pair(T1 one, T2 two)
        {
            this.one = one;
            this.two = two;
        }
    }
}
