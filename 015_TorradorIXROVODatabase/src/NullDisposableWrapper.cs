/*
 * Holds a disposable target and disposes it at most once; a null target is skipped, and repeated
 * Dispose calls do nothing.
 */
using System;

namespace Torrador.IXROVO.Database;

public class NullDisposableWrapper<TTarget> : IDisposable
	where TTarget : IDisposable

{
	private bool disposedValue;


	public NullDisposableWrapper(TTarget target)
	{
		Target = target;
	}

	public TTarget? Target { get; }

	public void Dispose()
	{
		Dispose(true);
	}

	protected virtual void Dispose(bool disposing)
	{
		if (!this.disposedValue)
		{
			if (disposing)
			{
				Target?.Dispose();
			}

			this.disposedValue = true;
		}
	}
}
