using System;
using System.IO;
using System.Threading;
using System.Text;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Runs one flash update on a dedicated thread; the thread is created once in the constructor,
	/// so Begin can be called only once per instance.
	/// </summary>
	internal class UpdateFlashAsyncResult : IAsyncResult
	{
		private N6030AFlash				_Flash;
		private N6030AFlashPage0TableEntries	_Page0Table;
		private string					_FileName;
		private object					_AsyncState;
		private Thread					_Thread;
		private ManualResetEvent		_ThreadEvent;
		private Mutex					_Mutex;
		private string					_ProgressDescription;
		private N6030AFlashU1Image		_FlashImage;
		private IAsyncResult			_AsyncResult;
		private Exception				_Exception;

		#region Constructors

		/// <summary>
		/// Contructs this instance of <see cref="UpdateFlashAsyncResult"/>.
		/// </summary>
		public UpdateFlashAsyncResult()
		{
			_Flash						= null;
			_FileName					= null;
			_AsyncState					= null;
			_Thread						= new Thread(new ThreadStart(WorkerThread));
			_ThreadEvent				= new ManualResetEvent(false);
			_Mutex						= new Mutex();
			_ProgressDescription		= "Updating flash";
			_FlashImage					= null;
			_AsyncResult				= null;
			_Exception					= null;
		}

		#endregion Constructors

		#region Private Methods

		#region Worker Thread

		private void WorkerThread()
		{
			N6030AFlashUpdate	flashUpdate;
			int					i;

			try
			{
				flashUpdate = new N6030AFlashUpdate(_FileName);
				// Copies the page 0 table layout into each existing flash image that has a matching
				// image in the update file; entries beyond the flash image count are skipped.
				for (i = 0; (i < _Page0Table.Count); ++i)
				{
					if (i < _Flash.U1Images.Count)
					{
						N6030AFlashU1Image		flashImage;
						N6030AFlashPage0TableEntry	page0TableEntry;
						N6030AU1Image			updateImage;

						flashImage		= _Flash.U1Images[i];
						page0TableEntry	= _Page0Table[i];
						updateImage		= flashUpdate.Images.Find(
											page0TableEntry.Voltage,
											page0TableEntry.Mode);

						if (updateImage != null)
						{
							flashImage.Voltage		= page0TableEntry.Voltage;
							flashImage.Mode			= page0TableEntry.Mode;
							flashImage.Offset		= page0TableEntry.Offset;
							flashImage.Length		= page0TableEntry.Length;
							flashImage.CreationTime	= page0TableEntry.CreationTime;
						}
					}
				}
				// Every image in the update file is written, in file order, one at a time.
				foreach (N6030AU1Image updateImage in flashUpdate.Images)
				{
					string		voltage;
					string		mode;
					StringBuilder	progressDescription;

					voltage	=
						(updateImage.Voltage == N6030AU1ImageVoltage.ThreeVolts) ? "3 volt" : "5 volt";
					mode	=
						(updateImage.Mode == N6030AU1ImageMode.Failsafe) ? "failsafe" : "production";
					progressDescription	= new StringBuilder();
					progressDescription.Append("Updating ");
					progressDescription.Append(voltage);
					progressDescription.Append(" ");
					progressDescription.Append(mode);
					progressDescription.Append(" image");

					// The description and current image are swapped under the mutex so GetProgress
					// never sees a new description paired with a stale image.
					_Mutex.WaitOne();
					_ProgressDescription	= progressDescription.ToString();
					_FlashImage				= _Flash.U1Images.Find(
												updateImage.Voltage,
												updateImage.Mode);
					_Mutex.ReleaseMutex();
					// The write runs outside the mutex so GetProgress can poll while it blocks; Find
					// returning null here throws, and End throws that exception again.
					_AsyncResult			= _FlashImage.BeginWriteImage(updateImage);
					_FlashImage.EndWriteImage(_AsyncResult);
					_Mutex.WaitOne();
					_FlashImage				= null;
					_AsyncResult			= null;
					_Mutex.ReleaseMutex();
				}
			}
			catch (Exception x)
			{
				// Kept for End, which throws it on the caller's thread.
				_Exception = x;
			}
			finally
			{
				// Signals completion for AsyncWaitHandle and IsCompleted once all images are
				// written or a step has failed.
				_ThreadEvent.Set();
			}
		}
		#endregion Worker Thread

		#endregion Private Methods
		#region IAsyncResult Implementation Members

		/// <summary>
		/// Gets an application-defined object that qualifies or contains information about an
		/// asynchronous operation.
		/// </summary>
		public object AsyncState
		{
			get
			{
				return _AsyncState;
			}
		}

		/// <summary>
		/// Gets a <see cref="WaitHandle"/> that is used to wait for an asynchronous operation to
		/// complete.
		/// </summary>
		public System.Threading.WaitHandle AsyncWaitHandle
		{
			get
			{
				return _ThreadEvent;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the asynchronous operation completed synchronously.
		/// This property always returns false.
		/// </summary>
		public bool CompletedSynchronously
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the asynchronous operation has completed.
		/// </summary>
		public bool IsCompleted
		{
			get
			{
				// Zero timeout tests the event without blocking.
				return _ThreadEvent.WaitOne(0, false);
			}
		}
		#endregion IAsyncResult Implementation Members

		public void Begin(
			N6030AFlash	flash,
			string			fileName,
			uint				version,
			object			asyncState)
		{
			UInt32					pageLength;
			Stream					memoryStream;
			BinaryReader			page0Reader;
			BinaryWriter			page0Writer;
			N6030AFlashPage0Crc		page0Crc;

			// Page 0 is a 264-byte in-memory buffer shared by the reader, writer and CRC object.
			pageLength		= AtmelAT45DB081B.NumBytesPerPage;
			memoryStream	= new MemoryStream(
							new byte[pageLength], 0, (int) pageLength, true, false);
			page0Reader		= new BinaryReader(memoryStream);
			page0Writer		= new BinaryWriter(memoryStream);
			page0Crc		= new N6030AFlashPage0Crc(page0Writer, page0Reader);
			_Page0Table		= new N6030AFlashPage0TableVersion(
								version, page0Writer, page0Reader, page0Crc);
			_Flash			= flash;
			_FileName		= fileName;
			_AsyncState		= asyncState;
			_ThreadEvent.Reset();
			_Thread.Start();
		}

		public void End()
		{
			// Blocks until the worker thread exits, then releases the page 0 table and throws what
			// failed the update.
			_Thread.Join();
			_Page0Table	= null;
			if (_Exception != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(_Exception).Throw();
		}

		public void GetProgress(
			out string	description,
			out double	progress)
		{
			_Mutex.WaitOne();
			description	= _ProgressDescription;
			// Between images, and before the first one starts, progress reads 0.0 while the
			// description keeps the last value.
			if (_FlashImage == null)
			{
				progress	= 0.0;
			}
			else
			{
				progress	= _FlashImage.GetWriteImageProgress(null);
			}
			_Mutex.ReleaseMutex();
		}
	}
}
