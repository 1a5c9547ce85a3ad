/*
 * Pairs a count with a raw IntPtr to contact data; nothing here allocates or frees that memory.
 */
using System;
using GalveVelNative;

public class ContactDataList
{
    public ushort Count { get; set; }
    public IntPtr ContactDatas { get; set; }

    public ContactDataList()
    {

    }
}
