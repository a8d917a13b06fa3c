/*
 * Runs queued file transfers and remote actions against a GARRALIA270 device over TCP, plus a few
 * one-off operations over the same protocol and over SSH. Callers queue TransferInfo items with
 * the Add methods and then call Run, typically from a worker thread. Run opens a new socket for
 * each item, hands the item to a handshake method chosen by its direction, and closes the socket
 * again. Each handshake builds a request with the Messages helper, sends it, receives the reply
 * into the shared data buffer, and throws if the reply handler returns nonzero. Status text,
 * progress bar updates, the overall result flag and the thread-finished notice all go back through
 * the TransferForm, and m_EventStopped is set when Run ends.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using System.IO;
using System.Diagnostics;

using MisaRel.Logging;
using FSM.DotNetSSH;

namespace MisaRel.Communication.GARRALIA270.Base
{
	/// <summary>
	/// The socket, the receive buffer and the queue are instance fields used by every method, so
	/// calls on one instance must not overlap.
	/// </summary>
	internal class FileTransfer
	{
		// Signal threads to stop work.
		private 				ManualResetEvent	m_EventStop;		
		// Signaled by thread that it stopped work.
		private 				ManualResetEvent	m_EventStopped;		
		/// <summary>
		/// Form that receives status text and progress through its delegates. Its p_result flag is
		/// the shared success flag: Run sets it true at the start, and any failure clears it.
		/// </summary>
		private 				TransferForm		m_form;

		/// <summary>
		/// TCP port on the device. The backup-channel constructor switches it to 3493 before any
		/// connection is made.
		/// </summary>
		private int				m_REMOTEPORT = 3491;

		/// <summary>
		/// Socket for the current operation. OpenConnection replaces it each time, so only one
		/// connection is alive at once. Every handshake method assumes it is already connected.
		/// </summary>
		private Socket client;
		/// <summary>
		/// Shared receive buffer for protocol replies. Each Receive overwrites it, so a reply must
		/// be handled before the next Receive. Bulk file data uses separate local buffers.
		/// </summary>
		private byte[] data = new byte[1024];
		
		// message manager functions
		private Messages m_tm;
		/// <summary>
		/// Dotted address string, parsed by IPAddress.Parse on every connect.
		/// </summary>
		private string m_ipAddress;

		/// <summary>
		/// Queue of TransferInfo items that Run executes in the order they were added. Run does not
		/// clear it, so a second Run repeats the same items unless ClearFiles is called first.
		/// </summary>
		private ArrayList m_filelist;

		/// <summary>
		/// Uses the default port; all other setup matches the backup-channel constructor.
		/// </summary>
		public FileTransfer(ManualResetEvent eventStop, ManualResetEvent eventStopped, TransferForm form, string ipAddress)
		{
			m_EventStop = eventStop;
			m_EventStopped = eventStopped;
			m_form = form;
			m_tm = new Messages();
			
			m_ipAddress = ipAddress;

			m_filelist = new ArrayList();
		}

        public FileTransfer(ManualResetEvent eventStop, ManualResetEvent eventStopped, TransferForm form, string ipAddress, bool backupChannel)
        {
            // The port is the only difference between the two channels.
            if (backupChannel)
                m_REMOTEPORT = 3493;

            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
            m_tm = new Messages();

            m_ipAddress = ipAddress;

            m_filelist = new ArrayList();
        }

		public void AddUploadFile(string localFile, string remoteFile)
		{
			TransferInfo fi = new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.Upload);
			m_filelist.Add(fi);
		}

		public void AddDownloadFile(string localFile, string remoteFile)
		{
			TransferInfo fi = new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.Download);
			m_filelist.Add(fi);
		}

		public void AddProcess(string procesName)
		{
			// Process and command items carry their name in the local-path slot with no remote
			// path, and Run reads the name back from there.
			TransferInfo fi = new TransferInfo(procesName, null, 0, TransferInfo.Direction.Process);
			m_filelist.Add(fi);
		}

		public void AddCommand(string commandName)
		{
			TransferInfo fi = new TransferInfo(commandName, null, 0, TransferInfo.Direction.Command);
			m_filelist.Add(fi);
		}

		public void AddCopyTask(string localFile, string remoteFile)
		{
			TransferInfo fi = new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.Copy);
			m_filelist.Add(fi);
		}

		public void ClearFiles()
		{
			m_filelist.Clear();
		}

		public void Run()
		{
			// Assumed successful until the catch below clears it. The loop also checks the flag
			// after each item, so anything else that clears it stops the remaining items.
			m_form.p_result = true;

			try
			{
				Log.Instance.LogMsg(String.Format("{0} actions in this Run() session.", m_filelist.Count), Log.Level.Verbose);
				foreach (TransferInfo currentFile in m_filelist)
				{
					// A fresh connection per item means leftover bytes from one item's exchange
					// never reach the next item's reads.
					OpenConnection(m_ipAddress);

					// There is no default case: an item with any other direction still opens and
					// closes a connection but sends nothing.
					switch (currentFile.p_direction)
					{
						case TransferInfo.Direction.Download:
							ReportProcessInfo(String.Format("downloading remote file {0} to locale file {1}", currentFile.p_remotePath ,currentFile.p_localPath));
							DownloadFile(currentFile.p_localPath, currentFile.p_remotePath);
							break;

						case TransferInfo.Direction.Upload:
							ReportProcessInfo(String.Format("uploading local file {0} to remote file {1}", currentFile.p_localPath, currentFile.p_remotePath));
							UploadFile(currentFile.p_localPath, currentFile.p_remotePath);
							break;

						case TransferInfo.Direction.Process:
							ReportProcessInfo(String.Format("stopping proces {0}", currentFile.p_localPath));
							StopProcess(currentFile.p_localPath);
							break;

						case TransferInfo.Direction.Copy:
							ReportProcessInfo(String.Format("copy file {0} to {1}", currentFile.p_localPath, currentFile.p_remotePath));
							CopyFile(currentFile.p_localPath, currentFile.p_remotePath);
							break;

						case TransferInfo.Direction.Command:
							ReportProcessInfo(String.Format("running command {0}", currentFile.p_localPath));
							RunCommand(currentFile.p_localPath);
							break;
					}
					CloseConnection();

					// Polls the stop event without waiting. Cancellation is only reported here;
					// the loop ends early only when p_result has been cleared.
					if (m_EventStop.WaitOne(0, true))
					{
						ReportProcessInfo("User request to cancel transfer.");
					}

					if (m_form.p_result == false)
						break;
				}
			}
			catch (Exception e)
			{
				// Any exception from a connect or a handshake ends the whole run. The remaining
				// items are skipped, and the message is shown, logged and recorded as failure.
				ReportProcessInfo(e.Message);
				m_form.p_result = false;
				Log.Instance.LogMsg("File Transfer error: " + e.Message, Log.Level.Error);
			}
			finally
			{
				try
				{
					// Covers an exception that left the current item's socket open. When the
					// socket was already closed, CloseConnection only calls Close again.
					if (client != null)
						CloseConnection();
				}
				catch (Exception e)
				{
					// If the final close throws, the error is reported and rethrown, but the inner
					// finally still notifies the form and sets m_EventStopped, so a waiter on that
					// event is released.
					ReportProcessInfo(e.Message);
					m_EventStopped.Set();
					m_form.p_result = false;
					throw new Exception(e.Message);
				}
				finally
				{
					// Makes the form invoke ThreadFinished() in its context
					m_form.Invoke(m_form.m_DelegateThreadFinished);
					// Set after the form has run ThreadFinished, since Invoke blocks until the
					// delegate has finished on the UI thread.
					m_EventStopped.Set();
				}
			}
		}


		/// <summary>
		/// Connects over IPv4 TCP only. Connection failures become a plain Exception carrying the
		/// socket message. An unparsable address makes IPAddress.Parse throw FormatException, which
		/// is not caught here and reaches the caller unchanged.
		/// </summary>
		private void OpenConnection(string ipAddress)
		{
			// Create a TCP/IP socket.
			client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );             

			Log.Instance.LogMsg("Connecting..", Log.Level.Verbose);
            try
            {
                IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(ipAddress), m_REMOTEPORT);
                client.Connect(ipe);
                Log.Instance.LogMsg("Connected to GARRALIA270.", Log.Level.Verbose);
            }
            catch (SocketException se)
            {
                // Releases the unconnected socket's handle before the error propagates.
                client.Close();
                throw new Exception("Could not connect to GARRALIA270:\r\n" + se.Message);
            }
		}


		/// <summary>
		/// Tries a graceful Disconnect first when still connected, then calls Close in every case.
		/// Disconnect failures are only logged at verbose level; only a SocketException from the
		/// final Close is turned into an error for the caller.
		/// </summary>
		private void CloseConnection()
		{
			// Shutdown and end connection
			try
			{
				if (client.Connected)
				{
					Log.Instance.LogMsg(String.Format("Client still connected, disconnecting."), Log.Level.Verbose);
					try 
					{
						client.Disconnect(false);
					}
					catch (SocketException se)
					{
						Log.Instance.LogMsg(String.Format("Failed to Disconnect." + se.Message), Log.Level.Verbose);
						Log.Instance.LogMsg(String.Format("Failed to Disconnect. Error code = " + se.ErrorCode.ToString()), Log.Level.Verbose);
						Log.Instance.LogMsg(String.Format("Failed to Disconnect. Native error code = " + se.NativeErrorCode.ToString()), Log.Level.Verbose);
						Log.Instance.LogMsg(String.Format("Failed to Disconnect. Socket error code = " + se.SocketErrorCode.ToString()), Log.Level.Verbose);
					}
					catch (Exception e)
					{
						Log.Instance.LogMsg(String.Format("Failed to Disconnect." + e.Message), Log.Level.Verbose);
						client.Close();
					}
				}
				Log.Instance.LogMsg(String.Format("Closing connection."), Log.Level.Verbose);
				client.Close();
			}
			catch(SocketException se)
			{
				Log.Instance.LogMsg("Could not close connection:\r\n" + se.Message, Log.Level.Error);
				throw new Exception("Could not close connection:\r\n" + se.Message);
			}						
		}


		// All our socket message send,get,parse methods
		private void UploadFile(string localFile, string remoteFile)
		{
			// Upload sequence: request, remote name, size, then the raw file bytes. Each control
			// message waits for its acknowledgement before the next is sent. Control messages are
			// built into this 100-byte buffer, and num_outbytes gives how much of it to send.
			byte[] outbytes = new byte[100];
			byte[] returnbytes;
			// Each Receive waits at most 100 ms; a slower reply makes Receive throw
			// SocketException.
			client.ReceiveTimeout = 100;
			int num_outbytes, num_bytes; 

			// figure file size
			long local_file_size;
			string error_str;

			Stream my_data_file;

			try
			{
				// Opened only to fail early with a clear message if the file is missing. It is
				// closed at once and reopened for streaming after the handshake.
				my_data_file = System.IO.File.Open(localFile, FileMode.Open);
			}
			catch(FileLoadException fle)
			{
				throw new Exception("File load exception: " + fle.Message);
			}
			catch(FileNotFoundException fne)
			{
				throw new Exception("File not found error: " + fne.Message);
			}
			my_data_file.Close();

			try
			{
				// send a file upload request message
				ReportProcessInfo("Sending request to upload " + localFile);
				m_tm.CreateFileUploadMessage(ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				try
				{
					// Receive returns as soon as any bytes arrive, so each reply is expected in a
					// single read of up to 1024 bytes.
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No file upload ack message received ";
					ReportProcessInfo(error_str);
					throw new Exception(error_str + se.Message);
				}

				// Assigning to returnbytes only aliases data; the handler reads the reply from the
				// shared buffer.
				if (m_tm.HandleFileUploadAckMessage (returnbytes=data, num_bytes) != 0)				// doing it the long way for debugging
				{
					error_str = "No file upload ack message ";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// send the remote file name that we want to create
				m_tm.CreateFileNameAckMessage(remoteFile, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				// A zero-byte read means the device closed the connection.
				if (num_bytes < 1)
				{
					error_str = "socket error/closed when waiting for FileNameAckMessage ";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				if (m_tm.HandleFileNameAckMessage(returnbytes=data, num_bytes) != 0)
				{
					error_str = "No file name ack message ";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// send file size message 
				m_tm.CreateFileSizeMessage(localFile, ref outbytes, out num_outbytes, out local_file_size);
				// The size message builder also returns local_file_size. That value bounds the
				// send loop below and sets the progress bar maximum.
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);

				if (m_tm.HandleFileSizeAckMessage(returnbytes=data, num_bytes) != 0)
				{
					error_str = "No file size ack message";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// send the file.
				error_str = "sending file..";
				ReportProcessInfo(error_str);
				int	size_sent = 0;
				byte [] localbuffer = new byte[1024];
				string	lastProgressInfo = null;

				// The progress bar range is 0 to the file size in bytes. The int cast limits the
				// size the bar can show to int.MaxValue bytes.
				m_form.Invoke(m_form.m_DelegateSetupProgressBar, new object[]{0, (int)local_file_size, 0});
				try
				{
					my_data_file = System.IO.File.Open(localFile, FileMode.Open);
					int num_read;

					// Sends 1024-byte chunks until the sent count reaches the announced size.
					// num_read covers the final partial chunk: a 2500-byte file goes out as 1024,
					// 1024 and 452 bytes.
					while (size_sent < local_file_size)
					{
						num_read = my_data_file.Read(localbuffer, 0, localbuffer.Length);
						client.Send(localbuffer, num_read, System.Net.Sockets.SocketFlags.None);
						size_sent += num_read;
						// The percent is an integer, truncated: 1024 of 2500 bytes gives 40%, 2048
						// gives 81%, 2500 gives 100%. The form is invoked only when the text
						// changes, which limits cross-thread calls on large files.
						string progressInfo = ((int)(size_sent / (double)local_file_size * 100)).ToString() + "% uploaded";
						if (progressInfo != lastProgressInfo)
						{
							m_form.Invoke(m_form.m_DelegateProcessInfo, new object[]{progressInfo});
							m_form.Invoke(m_form.m_DelegateUpdateProgressBar, new object[]{size_sent});
						}
						lastProgressInfo = progressInfo;
					}
				}
				catch (Exception e)
				{
					// Read and send errors here are rewrapped, so callers see a plain Exception
					// rather than reaching the SocketException catch below.
					error_str = "A Exception occured in transfer" + e.Message;
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				finally
				{
					if(my_data_file != null)
						my_data_file.Close();
				}

				error_str = "File synchronisation completed.";
				ReportProcessInfo(error_str);

			}//end if we have opened the file

			catch(SocketException se)
			{
				// Socket errors from the handshake steps are rethrown as a plain Exception
				// carrying only the message.
				throw new Exception(se.Message);
			}
		}


		// All our socket message send,get,parse methods
		private void DownloadFile(string localFile, string remoteFile)
		{
			// Download sequence: request, remote name, size query, then a start message after
			// which the device streams the file. Replies here may take up to 500 ms each.
			byte[] outbytes = new byte[100];
			byte[] returnbytes;
			client.ReceiveTimeout = 500;
			int num_outbytes, num_bytes; 
			string error_str;

			Stream my_data_file = null;

			try
			{
				// Any existing local file is removed and recreated empty before contacting the
				// device. A failed download therefore leaves an empty or partial file rather than
				// the old one.
				if (File.Exists(localFile))
					File.Delete(localFile);	// workaround for the sd card protection

				my_data_file = System.IO.File.Create(localFile);
			}
			catch(Exception e)
			{
				if(my_data_file != null)
					my_data_file.Close();
				error_str = "A Exception occured trying to create file " + localFile + "\r\n" + e.Message; ;
				ReportProcessInfo(error_str);
				throw new Exception(error_str);
			}

			try
			{
				// send a file download request message
				ReportProcessInfo("Sending request to download " + localFile);
				m_tm.CreateDownloadFileMessage(ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No file download ack message received. " + se.Message;
					ReportProcessInfo(localFile + error_str);
					throw new Exception(localFile + error_str);
				}
				if (m_tm.HandleDownloadFileAckMessage (returnbytes=data, num_bytes) != 0)				// doing it the long way for debugging
				{
					error_str = "No file download ack message";
					ReportProcessInfo(localFile + error_str);
					throw new Exception(localFile + error_str);
				}

				// send the remote file name that we want to create
				m_tm.CreateDownloadFileNameMessage(remoteFile, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				if (num_bytes < 1)
				{
					error_str = "socket error/closed\r\n";
					throw new Exception(localFile + error_str);
				}
				
				if (m_tm.HandleDownloadFileNameReplyMessage(returnbytes=data, num_bytes) != 0)
				{
					error_str = "No file name ack message";
					ReportProcessInfo(localFile + error_str);
					throw new Exception(localFile + error_str);
				}

				// send file size request message 
				int	file_size = 0;
				m_tm.CreateDownloadFileSizeRequestMessage(ref outbytes, out num_outbytes);        
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);
				num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
			
				if (num_bytes < 1)
				{
					error_str = "socket error/closed\r\n";
					throw new Exception(localFile + error_str);
				}
			
				// The size handler returns the expected byte count through file_size, which bounds
				// the receive loop and the progress bar.
				if (m_tm.HandleDownloadFileSizeReplyMessage(returnbytes=data, num_bytes, out file_size) != 0)
				{
					error_str = "No file size ack message";
					ReportProcessInfo(localFile + error_str);
					throw new Exception(localFile + error_str);
				}

				// receive the file.
				int	size_received = 0;
				byte [] localbuffer = new byte[1024];
				string lastProgressInfo = null;

				m_form.Invoke(m_form.m_DelegateSetupProgressBar, new object[]{0, file_size, 0});

				// File bytes are only requested after the size is known and the progress bar is
				// prepared.
				m_tm.CreateDownloadStartTransferMessage(ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				try
				{
					// Each Receive takes whatever has arrived, up to 1024 bytes, and exactly that
					// count is written. For a 3000-byte file, reads of 1024, 1024 and 952 end the
					// loop at 3000. A read of 0 means the device closed early.
					while (size_received < file_size)
					{
						num_bytes = client.Receive(localbuffer, System.Net.Sockets.SocketFlags.None);
						if (num_bytes < 1)
						{
							error_str = "socket error/closed\r\n";
							throw new Exception(localFile + error_str);
						}
						
						my_data_file.Write(localbuffer, 0, num_bytes);
						size_received += num_bytes;
						
						string progressInfo = ((int)(size_received / (double)file_size * 100)).ToString() + "% downloaded";
						if (progressInfo != lastProgressInfo)
						{
							m_form.Invoke(m_form.m_DelegateProcessInfo, new object[]{progressInfo});
							m_form.Invoke(m_form.m_DelegateUpdateProgressBar, new object[]{size_received});
						}
						lastProgressInfo = progressInfo;
					}

					// The loop stops once size_received is at least file_size. This check
					// therefore catches a device that sent more than it announced, for example
					// 3100 bytes for 3000.
					if(size_received != file_size)
					{
						throw new Exception(String.Format("Did not receive correct number of bytes (received {0}, expected {1}", size_received, file_size));
					}
				}
				catch (Exception e)
				{
					// e.ToString adds the stack trace to the reported text.
					error_str = "A Exception occured in transfer" + e.ToString() + "\r\n";
					ReportProcessInfo(localFile+error_str);
					throw new Exception(localFile + error_str);
				}
				finally
				{
					// Both this finally and the outer one close the stream; a second Close on a
					// Stream has no effect.
					if(my_data_file != null)
						my_data_file.Close();
				}

				error_str = "received file successfully.";
				ReportProcessInfo(error_str);

			}//end if we have opened the file

			catch(SocketException se)
			{
				// Socket errors are logged as well as rethrown here.
				Log.Instance.LogMsg("socket exception: " + se.Message, Log.Level.Error);
				throw new Exception("socket exception: " + se.Message);
			}
			finally
			{
				if(my_data_file != null)
					my_data_file.Close();
				
			}
		}


		/// <summary>
		/// Two exchanges on the current connection. First a status request, whose acknowledgement
		/// must succeed; a failure is reported as the process not running. Only then is the stop
		/// request naming the process sent.
		/// </summary>
		public void StopProcess(string processname)
		{
			byte[] outbytes = new byte[100];
			client.ReceiveTimeout = 100;

			try
			{
				// send a process status request message
				ReportProcessInfo("Sending request to process status.");
				int num_outbytes;
				m_tm.CreateProcessRequestMessage(ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				int num_bytes;
				string error_str;
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No process status request ack message received. " + se.Message;
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				if (m_tm.HandleProcessRequestAckMessage (data, num_bytes) != 0)				// doing it the long way for debugging
				{
					error_str = "No process status request ack message, process does not run.";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// send a request to halt process
				ReportProcessInfo("Sending request to stop process.");
				m_tm.CreateProcessStopMessage(processname, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No process request ack message received. " + se.Message;
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				if (m_tm.HandleProcessStopAckMessage (data, num_bytes) != 0)				// doing it the long way for debugging
				{
					error_str = "No process stop request ack message, process not stopped.";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

			}//end if we have opened the file

			catch(SocketException se)
			{
				Log.Instance.LogMsg("socket exception: " + se.Message, Log.Level.Error);
				throw new Exception("socket exception: " + se.Message);
			}

		}


		/// <summary>
		/// Copies a file on the device in four acknowledged exchanges: copy request, source name,
		/// target name, then the execute command.
		/// </summary>
		public void CopyFile(string old_targetname, string new_targetname)
		{
			byte[] outbytes = new byte[100];
			int num_outbytes, num_bytes; 
			string error_str;
			client.ReceiveTimeout = 100;

			try
			{

				// FILE COPY COMMAND ==========================================

				m_tm.CreateFileCopyMessage(ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);
				
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No file copy ack message received: " + se.Message;
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				if (m_tm.HandleFileCopyAckMessage (data, num_bytes) != 0)				
				{
					error_str = "No file copy ack message";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				
				// send the source file name
				m_tm.CreateSourceFileMessage(old_targetname, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);
				
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No file copy ack message received: " + se.Message;
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				if (m_tm.HandleSourceFileAckMessage(data, num_bytes) != 0)
				{
					error_str = "No file copy ack message ";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// send the destination file name
				m_tm.CreateTargetFileMessage(new_targetname, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No file copy ack message received: " + se.Message;
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				if (m_tm.HandleTargetFileAckMessage(data, num_bytes) != 0)
				{
					error_str = "No file copy ack message";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// request the copy command execution
				error_str = "Waiting for file copy acknowledgement";
				ReportProcessInfo(error_str);
				// The execute step waits up to 5000 ms, because the copy happens before the device
				// replies; the earlier steps use 100 ms.
				client.ReceiveTimeout = 5000;
				m_tm.CreateCopyCmdMessage(ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// this may take several seconds...
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No file copy cmd ack message received: " + se.Message;
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				int	success_flag;
				// The handler's nonzero code is kept so it appears in the error text.
				if ((success_flag=m_tm.HandleCopyCmdAckMessage(data, num_bytes)) != 0)				// doing it the long way for debugging
				{
					error_str = "Copy cmd ack message error " + success_flag.ToString();
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// After success the timeout is left at 1000 ms. Every handshake method sets its
				// own timeout first, so this value does not carry into them.
				ReportProcessInfo("File copied.");
				// and reset again..
				
				client.ReceiveTimeout = 1000;
			}//end if we have opened the file

			catch(SocketException se)
			{
				ReportProcessInfo(se.Message);
				throw new Exception(se.Message);
			}
		}


		/// <summary>
		/// Sends a request and then the command, each acknowledged. Success means the device
		/// acknowledged the command; nothing here waits for its output.
		/// </summary>
		public void RunCommand(string command)
		{
			byte[] outbytes = new byte[100];
			int num_outbytes, num_bytes; 
			client.ReceiveTimeout = 100;
			string error_str;

			try
			{
				// send a run command request message
				m_tm.CreateRunCmdRequestMessage(ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// under Linux / when target has problems, we could time out here
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException)
				{
					error_str = "No run command request ack message received";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}
				if (m_tm.HandleRunCmdRequestAckMessage (data, num_bytes) != 0)
				{
					error_str = "Bad run command request ack message";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				// send the acutal command
				m_tm.CreateRunCmdMessage(command, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// receive the acutal ack
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException)
				{
					error_str = "No run command ack message received";
					// This failure is the only one that is also shown on the form's status bar.
					m_form.Invoke(m_form.m_DelegateStatusBarText, new object[]{error_str});
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				if (m_tm.HandleRunCmdAckMessage(data, num_bytes) != 0)
				{
					error_str = "No run command stop ack message";
					ReportProcessInfo(error_str);
					throw new Exception(error_str);
				}

				Log.Instance.LogMsg(String.Format("Running command '{0}' on remote target.", command), Log.Level.Verbose);

			}//end if run command request was received ok

			catch(SocketException e)
			{
				ReportProcessInfo(e.Message);
				throw new Exception(e.Message);
			}
		}


		/// <summary>
		/// Opens and closes its own connection, independently of the queue and Run.
		/// </summary>
		public void SetTimeDate(DateTime _dateTime)
		{
			byte[] outbytes = new byte[100];
			try
			{
				Log.Instance.LogMsg("SetTimeDate: opening connection to " + m_ipAddress, Log.Level.Verbose);
				OpenConnection(m_ipAddress);
				client.ReceiveTimeout = 100;
				Log.Instance.LogMsg("Sending request to update time.", Log.Level.Verbose);
				int num_outbytes;
				m_tm.CreateSetTimeDateMessage(_dateTime, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				int num_bytes;
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					// A reply timeout is treated as a device that lacks this command. It is logged
					// as a warning and the method returns normally; the finally still closes the
					// connection.
					Log.Instance.LogMsg("Allowed exception if device doesn't support this command yet: No time message reply received" + se.Message, Log.Level.Warning);
					return;
				}
				// doing it the long way for debugging
				if (m_tm.HandleTimeAckMessage (data, num_bytes) != 0)				
				{
					string error_str = "No acknowledge from time set message, clock not set";
					Log.Instance.LogMsg(error_str, Log.Level.Error);
					throw new Exception(error_str);
				}
				Log.Instance.LogMsg("Got time set ack message.", Log.Level.Verbose);
			}

			catch(SocketException	se)
			{
				Log.Instance.LogMsg("Socket exception: " + se.Message, Log.Level.Error);
				// Socket errors from the exchange are reported as a connection failure. Connect
				// errors from OpenConnection already arrive as a plain Exception and pass through
				// unchanged.
				throw new Exception("Could not connect to device.");
			}
			finally
			{
				Log.Instance.LogMsg("SetTimeDate: closing connection.", Log.Level.Verbose);
				CloseConnection();
			}
		}


		/// <summary>
		/// Sends the key length and then the key, each acknowledged. The final handler fills
		/// replyMsg and replyCode from the device's reply. The connection is opened before the try,
		/// so CloseConnection runs only once a connection exists.
		/// </summary>
		public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode)
		{
			byte[] outbytes = new byte[100];
			OpenConnection(m_ipAddress);
			client.ReceiveTimeout = 100;

			try
			{
				// send the key
				Log.Instance.LogMsg("Sending key to device", Log.Level.Verbose);
				int num_outbytes;
				m_tm.CreateKeySizeUploadMessage(key.Length, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				int num_bytes;
				string error_str;
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No key size reply message received ";
					Log.Instance.LogMsg(error_str, Log.Level.Error);
					throw new Exception(error_str + se.Message);
				}
				if (m_tm.HandleKeySizeUploadReply(data, num_bytes) != 0)
				{
					error_str = "No correct key size reply message ";
					Log.Instance.LogMsg(error_str, Log.Level.Error);
					throw new Exception(error_str);
				}
				error_str = "Key reply size message successful.";
				Log.Instance.LogMsg(error_str, Log.Level.Verbose);

				Log.Instance.LogMsg("Sending key to device", Log.Level.Verbose);
				m_tm.CreateKeyUploadMessage(key, ref outbytes, out num_outbytes);
				client.Send(outbytes, num_outbytes, System.Net.Sockets.SocketFlags.None);

				// blocking??
				try
				{
					num_bytes = client.Receive(data, System.Net.Sockets.SocketFlags.None);
				}
				catch(System.Net.Sockets.SocketException se)
				{
					error_str = "No key reply message received ";
					Log.Instance.LogMsg(error_str, Log.Level.Error);
					throw new Exception(error_str + se.Message);
				}
				if (m_tm.HandleKeyReplyMessage(ref replyMsg, ref replyCode, data, num_bytes) != 0)
				{
					error_str = "No correct key reply message ";
					Log.Instance.LogMsg(error_str, Log.Level.Error);
					throw new Exception(error_str);
				}
				error_str = "Key reply message successful.";
				Log.Instance.LogMsg(error_str, Log.Level.Verbose);
			}

			catch(SocketException	e)
			{
				throw new Exception(e.Message);
			}
			finally 
			{
				CloseConnection();
			}
		}



		/// <summary>
		/// Marshals status text to the form's UI thread when called from a worker thread; on the UI
		/// thread it calls the delegate directly.
		/// </summary>
		private void ReportProcessInfo(string s)
		{
			if (m_form.InvokeRequired)
			{
				m_form.Invoke(m_form.m_DelegateProcessInfo, new object[]{s});
				return;
			}
			m_form.m_DelegateProcessInfo(s);
		}


		/// <summary>
		/// Wraps a value in single quotes for a POSIX shell and turns each embedded quote into '\''
		/// (close quote, escaped quote, reopen). For a'b the result is 'a'\''b', and null gives the
		/// empty argument ''.
		/// </summary>
		private static string QuoteShellArgument(string value)
		{
			if (value == null)
				return "''";
			return "'" + value.Replace("'", "'\\''") + "'";
		}


		/// <summary>
		/// Copies a file on the device over SSH as root, using three separate sessions: remove the
		/// target, copy, then set mode 0777.
		/// </summary>
		public void CopyScpFile(string old_targetname, string new_targetname)
		{
			SshExec exec = null;
			try
			{
				// remove target file
				string command = "rm " + QuoteShellArgument(new_targetname);

                string hostname = m_ipAddress;
                string username = "root";
                string password = "<device-password>";
                exec = new SshExec(hostname, username);
                exec.Password = password;
                exec.Connect();
                string dummy1 = "";
                string dummy2 = "";
                // The rm result is ignored, so a missing target file does not stop the copy.
                exec.RunCommand(command, ref dummy1, ref dummy2);
                exec.Close();
                
				// copy file to target name
				command = "cp " + QuoteShellArgument(old_targetname) + " " + QuoteShellArgument(new_targetname);
				exec = new SshExec(hostname, username);
				exec.Password = password;
				exec.Connect();
				string stdOut = "", stdOur = "";
                int returnCode = exec.RunCommand(command, ref stdOut, ref stdOur);
				exec.Close();
                // A nonzero exit code throws with the command's standard error text.
                if (returnCode != 0)
                    throw new Exception(stdOur);

				// change permissions
				command = "chmod 0777 " + QuoteShellArgument(new_targetname);
				exec = new SshExec(hostname, username);
				exec.Password = password;
				exec.Connect();
				stdOut = ""; stdOur = "";
				returnCode = exec.RunCommand(command, ref stdOut, ref stdOur);
				exec.Close();
                if (returnCode != 0)
                    throw new Exception(stdOur);

				return;
			}
			catch(Exception e)
			{
                ReportProcessInfo(e.Message);
                throw new Exception(e.Message); 
			}
			finally
			{
				// Closes the last session created, including one left open by an exception; on
				// success it was already closed above.
				if(exec != null)
				{
					exec.Close();
					exec = null;
				}
			}
		}

        /// <summary>
        /// In one SSH session, runs the device's stop script, ignoring its result, and then
        /// reboots. Only a nonzero exit code from the reboot is reported, with its standard error
        /// text.
        /// </summary>
        public void RestartDevice()
        {
            SshExec exec = null;
            try
            {
                string hostname = m_ipAddress;
                string username = "root";
                string password = "<device-password>";
                // stop 270 app
                exec = new SshExec(hostname, username);
                exec.Password = password;
                exec.Connect();
                string dummy1 = "";
                string dummy2 = "";
                exec.RunCommand("/sbin/garralia270stop", ref dummy1, ref dummy2);
                // Reset so the reboot command starts with empty output strings.
                dummy1 = ""; dummy2 = "";
                int returnCode = exec.RunCommand("/sbin/reboot", ref dummy1, ref dummy2);
                exec.Close();
                if (returnCode != 0)
                    throw new Exception(dummy2);

                return;
            }
            catch (Exception err)
            {
                ReportProcessInfo(err.Message);
                throw new Exception(err.Message);
            }
            finally
            {
                if (exec != null)
                {
                    exec.Close();
                    exec = null;
                }
            }
        }
	}
}
