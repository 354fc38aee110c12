/*
 * Plain value pair of two ints, Low and High, with no ordering enforced.
 */
#pragma warning disable
internal struct IntPair
{
    public int Low;

    public int High;
}
