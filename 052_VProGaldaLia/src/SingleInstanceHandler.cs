using System;
using System.Threading;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Lets one instance of a window wait for a signal from a second instance started later (a
	/// named system event): Signal() tells whether another instance was waiting.
	/// </summary>
	public class SingleInstanceHandler : IDisposable
	{
		private readonly EventWaitHandle m_Event;
		private readonly bool m_bCreated;
		private volatile bool m_bStop;

		public SingleInstanceHandler(string name)
		{
			try { m_Event = new EventWaitHandle(false, EventResetMode.AutoReset, "GaldaLia_" + name.Replace(":", "_"), out m_bCreated); }
			catch (Exception)
			{
				// No named events on this platform: every instance stands alone.
				m_Event = new EventWaitHandle(false, EventResetMode.AutoReset);
				m_bCreated = true;
			}
		}

		/// <summary>True when an earlier instance owns the event (and has now been signalled).</summary>
		public bool Signal()
		{
			if (m_bCreated) return false;
			m_Event.Set();
			return true;
		}

		/// <summary>Brings the form to the front each time another instance signals.</summary>
		public void Wait(System.Windows.Forms.Form form)
		{
			Action onSignal = () => form.BeginInvoke(new Action(() => { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Activate(); }));
			Thread t = new Thread(() =>
			{
				while (!m_bStop)
					if (m_Event.WaitOne(500) && !m_bStop && onSignal != null) onSignal();
				// Once this window closes the name is free, so a later instance may open.
				m_Event.Close();
			});
			t.IsBackground = true;
			t.Start();
		}

		public void StopWaiting()
		{
			if (m_bStop) return;
			m_bStop = true;
			m_Event.Set();
		}

		public void Dispose()
		{
			StopWaiting();
		}
	}
}
