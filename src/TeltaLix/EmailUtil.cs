/*
 * Sends a high-priority mail with an HTML body and optional file attachments, from a fixed sender
 * to a fixed recipient list. It goes over authenticated SMTP with SSL enabled. Subject, sender
 * display name and body are encoded with code page 936. Attachment paths that are null, empty or
 * not found on disk are skipped rather than failing the send.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace TeltaLix
{
    public class EmailUtil
    {
        private const string Host = "smtp.exmail.qq.com";
        private const int Port = 25;
        private const string FromAddress = "problems@mail.example";
        private const string UserName = "problems@mail.example";
        private const string Password = "<SMTP_PASSWORD>";
        /// <summary>
        /// Comma-separated; MailAddressCollection.Add splits it into separate recipients.
        /// </summary>
        private const string ToAddresses = "problems@mail.example,support@mail.example";

        private const string DisplayName = "sogou_problem";

        public static void Send(string subject, string body, List<string> attachmentFileNames)
        {
            SmtpClient smtpClient = new SmtpClient
                {
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    EnableSsl = true,
                    Host = Host,
                    Port = Port,
                    Credentials = new NetworkCredential(UserName, Password)
                };

            MailMessage mailMessage = new MailMessage
                {
                    Subject = subject,
                    SubjectEncoding = Encoding.GetEncoding(936),
                    Priority = MailPriority.High,
                    From = new MailAddress(FromAddress, DisplayName, Encoding.GetEncoding(936)),
                    IsBodyHtml = true,
                    BodyEncoding = Encoding.GetEncoding(936),
                    Body = body
                };
            // Send is synchronous. SMTP failures propagate to the caller as exceptions once these
            // using blocks have disposed the message and client.
            using (smtpClient)
            using (mailMessage)
            {
            mailMessage.To.Add(ToAddresses);
            if (attachmentFileNames != null)
            {
                foreach (var attachmentFileName in attachmentFileNames)
                {
                    if (string.IsNullOrEmpty(attachmentFileName)) continue;
                    // File.Exists also returns false for paths it cannot check, such as
                    // inaccessible ones, so those are skipped too.
                    if (!System.IO.File.Exists(attachmentFileName)) continue;

                    mailMessage.Attachments.Add(new Attachment(attachmentFileName));
                }
            }

            // The message, its attachments and the client are disposed when the send completes or fails.
            smtpClient.Send(mailMessage);
            }
        }
    }
}
