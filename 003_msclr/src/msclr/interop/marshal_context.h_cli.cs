/*
 * On disposal, walks _clean_up_list in insertion order and disposes each entry that implements
 * IDisposable. Other entries are skipped.
 */
namespace msclr.interop
{
	using System;
	using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    // Represents marshaling context that tracks conversion operations
    
    class marshal_context : IDisposable
    {
    internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();
    /// <summary>
    /// The three marker classes are empty and hold no state.
    /// </summary>
    public class ScopeMarkerOne
    {
    }
    public class ScopeMarkerTwo
    {
    }
    public class ScopeMarkerThree
    {
    }

    public marshal_context()
   	{
    }

    void clean_up()
    {
        for (LinkedList<object>.Enumerator it = _clean_up_list.GetEnumerator(); it.MoveNext();)
        {
            IDisposable d = it.Current as IDisposable;
            if (d != null)
            {
                d.Dispose();
            }
        }

        GC.KeepAlive(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Entries are disposed only when disposing is true.
        if (disposing)
        {
            clean_up();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
    };
}
