/*
 * Mail settings, expandable in a property grid: a bypass flag and SMTP server details.
 */
using System.ComponentModel;

namespace TorvoTro
{
    [TypeConverter(typeof (ExpandableObjectConverter))]
    public class Mail
    {
        public bool ByPassSmtpServer { get; set; }
        public SmtpServer SmtpServer { get; set; }
    }
}
