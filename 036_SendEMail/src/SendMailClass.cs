/*
 * Sends one email over SMTP with settings passed in as strings, first writing most of them to a
 * text file. The message body arrives as Base64 of UTF-8 bytes and is decoded before sending. Port
 * 465 goes through System.Web.Mail with CDO configuration fields, and any other port goes through
 * System.Net.Mail.SmtpClient. A language value in the registry picks Windows-1251 for subject and
 * headers when it is "RU", and UTF-8 otherwise. SMTP failures are written to their own files and
 * rethrown, so the caller still sees them.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Mail;



namespace SendEMail
{
 
    public class SendMailClass
    {
        /// <summary>
        /// Registry key whose "Version" value chooses a subkey; that subkey's "LANGUAGE" value
        /// chooses the subject encoding in both send paths.
        /// </summary>
        private const string WINREGNAME = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Gardetec\\Gardetec System Recovery";

        public void SendMailMechanism(string txtSMTPServer, string txtPort, string txtUserName, string txtPassword, string txtFromAddress, string txtToAddress,
            string rtxtSubject, string rtxtBody, bool enableSSL, bool isAnonymous)
        {
            // The file is overwritten on each call, and the password and recipients are not
            // written to it. The writer is opened before the try, so if it cannot be opened the
            // exception escapes and no mail is sent.
            StreamWriter SW;
            SW = new StreamWriter(@"C:\Program Files\Gardetec\SendEmail.txt");
            SW.WriteLine("txtSMTPServer:  " + txtSMTPServer);
            SW.WriteLine("txtPort:  " + txtPort);
            SW.WriteLine("txtUserName:  " + txtUserName);
            SW.WriteLine("txtFromAddress:  " + txtFromAddress);
            SW.WriteLine("rtxtSubject:  " + rtxtSubject);
            SW.WriteLine("rtxtBody:  " + rtxtBody);
            SW.WriteLine("enableSSL:  " + enableSSL.ToString());
            SW.WriteLine("isAnonymous:  " + isAnonymous.ToString());
            SW.WriteLine("From the StreamWriter class");
            SW.Close();
            try
            {
                txtSMTPServer = txtSMTPServer.ToLower();
                int start = txtSMTPServer.IndexOf("smtp://");
                if(start != -1)
                {
                    txtSMTPServer = txtSMTPServer.Replace("smtp://", "");
                }
                int start1 = txtSMTPServer.IndexOf("smtps://");
                if (start1 != -1)
                {
                    txtSMTPServer = txtSMTPServer.Replace("smtps://", "");
                }
                // SmtpClient's EnableSsl only upgrades a plain connection with STARTTLS, while
                // port 465 conventionally expects TLS from the first byte, so that port uses the
                // CDO path instead.
                if (txtPort != "465")
                {
                    // Int32.Parse throws FormatException for a non-numeric port, and the general
                    // catch rethrows it.
                    SmtpClient smtp = new SmtpClient(txtSMTPServer, Int32.Parse(txtPort));
                    if (enableSSL == true)
                    {
                        smtp.EnableSsl = true;
                    }
                    else
                    {
                        smtp.EnableSsl = false;
                    }
                    if (isAnonymous == false)
                    {
                        smtp.UseDefaultCredentials = false;
                        smtp.Credentials = new NetworkCredential(txtUserName, txtPassword);
                    }
                    // Timeout is in milliseconds, so 900000 allows 15 minutes for the send.
                    smtp.Timeout = 900000;
               
                    MailMessage msg = new MailMessage();
                    // The sender address is also used as its display name.
                    msg.From = new MailAddress(txtFromAddress,txtFromAddress,Encoding.UTF8);
                    // Recipients are separated by ';'. An empty entry, such as the one produced by
                    // a trailing ';', is skipped.
                    string[] toAddresses = txtToAddress.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string toAddress in toAddresses)
                    {
                        msg.To.Add(new MailAddress(toAddress));
                    }

                    // The body must be valid Base64, or Convert.FromBase64String throws
                    // FormatException before anything is sent.
                    msg.Body = System.Text.Encoding.GetEncoding("utf-8").GetString(Convert.FromBase64String(rtxtBody));
                    msg.BodyEncoding = System.Text.Encoding.UTF8;
                    msg.Subject = rtxtSubject;
                    // Registry.GetValue returns null when the key is missing, so the fallback text
                    // is used instead. Substring(0, 4) then gives "Retu", a subkey that normally
                    // does not exist, so LANGUAGE falls back and UTF-8 is chosen. A Version
                    // shorter than four characters makes Substring throw.
                    string versionReg = ((string)Microsoft.Win32.Registry.GetValue(WINREGNAME, "Version", "Return this default if Version does not exist.") ?? "Return this default if Version does not exist.").Substring(0, 4);
                    if (string.Equals((string)Microsoft.Win32.Registry.GetValue(WINREGNAME + "\\" + versionReg, "LANGUAGE", "Return this default if language does not exist."), "RU"))
                    {
                        msg.SubjectEncoding = System.Text.Encoding.GetEncoding(1251);
                        msg.HeadersEncoding = System.Text.Encoding.GetEncoding(1251);
                     }
                    else
                    {
                        msg.SubjectEncoding = System.Text.Encoding.UTF8;
                        msg.HeadersEncoding = System.Text.Encoding.UTF8;
                    }
                      
                    // This sets the protocol for the whole process, not only for this client.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; 
                    smtp.Send(msg);
                }
                
                else
                {
                    // The CDO fields below carry the server, port, SSL and login settings that the
                    // SmtpClient path sets as properties.
                    System.Web.Mail.MailMessage message = new System.Web.Mail.MailMessage();
                    if (enableSSL == true)
                    {
                        message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", "true");
                    }
                    else
                    {
                        message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", "false");
                    }
                    if (isAnonymous == false)
                    {
                        message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", "1");
                        message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", txtUserName);
                        message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", txtPassword);
                    }
                    else
                    {
                        message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", "0");
                    }

                    message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", txtSMTPServer);
                    message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", txtPort);
                    // A "sendusing" value of 2 tells CDO to send over the network to the
                    // configured server and port.
                    message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusing", "2");

                    message.Body = System.Text.Encoding.GetEncoding("utf-8").GetString(Convert.FromBase64String(rtxtBody));
                    message.BodyEncoding = System.Text.Encoding.UTF8;

                    message.Subject = rtxtSubject;
                    message.From = txtFromAddress;
                    message.From = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(txtFromAddress));
                    // The raw semicolon-separated list is passed on as one string, unlike the
                    // other path, which splits it into separate addresses.
                    message.To = txtToAddress;

                    string versionReg = ((string)Microsoft.Win32.Registry.GetValue(WINREGNAME, "Version", "Return this default if Version does not exist.") ?? "Return this default if Version does not exist.").Substring(0, 4);
                    if (string.Equals((string)Microsoft.Win32.Registry.GetValue(WINREGNAME + "\\" + versionReg, "LANGUAGE", "Return this default if language does not exist."), "RU"))
                    {
                        // Round-tripping the subject through code page 1251 turns characters that
                        // code page cannot hold into '?'. The UTF-8 round trip leaves ordinary
                        // text unchanged.
                        message.Subject = System.Text.Encoding.GetEncoding(1251).GetString(System.Text.Encoding.GetEncoding(1251).GetBytes(rtxtSubject));
                    }
                    else
                    {
                        message.Subject = System.Text.Encoding.GetEncoding("utf-8").GetString(System.Text.Encoding.GetEncoding("utf-8").GetBytes(rtxtSubject));
                    }                   
                    System.Web.Mail.SmtpMail.Send(message);
                }
            }
            catch (System.Net.Mail.SmtpFailedRecipientException rx)
            {
                // SmtpFailedRecipientException derives from SmtpException, so it has to be caught
                // first, or the handler below would take it. Its details go to a separate file.
                SmtpStatusCode statusCode = rx.StatusCode;
                SW = new StreamWriter(@"C:\Program Files\Gardetec\SendEmail1.txt");
                SW.WriteLine("catch (SmtpFailedRecipientException rx):   " + statusCode.ToString());
                SW.WriteLine("\n\ncatch (Exception ex):sx.ToString()  " + rx.ToString());
                SW.WriteLine("\n\ncatch (Exception ex):sx.StackTrace   " + rx.StackTrace);
                SW.Close();
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
            catch (System.Net.Mail.SmtpException sx)
            {
                SmtpStatusCode statusCode = sx.StatusCode;
                SW = new StreamWriter(@"C:\Program Files\Gardetec\SendEmail2.txt");
                SW.WriteLine("catch (SmtpException sx):  " + statusCode.ToString());
                SW.WriteLine("\n\ncatch (Exception ex):sx.ToString()  " + sx.ToString());
                SW.WriteLine("\n\ncatch (Exception ex):sx.StackTrace   " + sx.StackTrace);
                SW.Close();
                throw;
            }
            catch (System.Exception ex)
            {
                // Exceptions that are not SMTP exceptions, such as format errors, are rethrown
                // without being logged.
                Type exType = ex.GetType();
                throw;
            }
        }
        
    }
        
}
