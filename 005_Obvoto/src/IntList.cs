/*
 * Growable list of ints: Add appends and doubles the backing array when full, and ToArray copies
 * out only the used part.
 */
using System;

#pragma warning disable
internal sealed class IntList
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="T:IntList" /> class.
    /// </summary>
    public IntList()
    {
        // Starts at capacity 16, so doubling never starts from a zero-length array.
        this.mpnArray = new int[16];
    }


    public int Count => this.mnItems;


    public int this[int index] => this.mpnArray[index];


    public int Add(int pnItem)
    {
        if (this.mnItems == this.mpnArray.Length)
        {
            int[] array = new int[this.mnItems * 2];
            Array.Copy(this.mpnArray, 0, array, 0, this.mnItems);
            this.mpnArray = array;
        }

        this.mpnArray[this.mnItems] = pnItem;
        // Returns the index the item was stored at, such as 0 for the first Add.
        return this.mnItems++;
    }

    public int[] ToArray()
    {
        int[] array = new int[this.mnItems];
        Array.Copy(this.mpnArray, 0, array, 0, this.mnItems);
        return array;
    }

    private int[] mpnArray;


    private int mnItems;
}
