using System;
using FSM.DotNetSSH;

namespace CyriRia.GARRALIA270SocketControl.Synchronisation.Base
{
	/// <summary>
	/// The direct SSH jobs of 006's older copy of this class (MisaRel): copy a file on the device
	/// and restart the device. They run on the caller's thread, not from the queue.
	/// </summary>
	public partial class FileTransfer
	{
		private static string QuoteShellArgument(string value)
		{
			if (value == null)
				return "''";
			return "'" + value.Replace("'", "'\\''") + "'";
		}


		/// <summary>
		/// Each shell command gets its own SSH session. The finally block closes whichever session
		/// is still held.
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
                string password = ROOT_PASSWORD;
                exec = new SshExec(hostname, username);
                exec.Password = password;
                exec.Connect();
                string dummy1 = "";
                string dummy2 = "";
                // The return code of rm is ignored, so a missing target file does not stop the
                // copy.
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
                // A failed command is reported with its stderr text as the exception message.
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
				if(exec != null)
				{
					exec.Close();
					exec = null;
				}
			}
		}

        public void RestartDevice()
        {
            SshExec exec = null;
            try
            {
                string hostname = m_ipAddress;
                string username = "root";
                string password = ROOT_PASSWORD;
                // stop 270 app
                exec = new SshExec(hostname, username);
                exec.Password = password;
                exec.Connect();
                string dummy1 = "";
                string dummy2 = "";
                // The application is stopped before the reboot, on the same session. Only the
                // reboot's return code is checked.
                exec.RunCommand("/sbin/garralia270stop", ref dummy1, ref dummy2);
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

		void ReportProcessInfo(String s)
		{
			m_form.ProcessInfo(s);
		}
	}
}
