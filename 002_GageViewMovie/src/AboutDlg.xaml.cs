using System;
using System.Windows;
using System.Windows.Controls;

namespace GageViewMovie
{
	public partial class AboutDlg : System.Windows.Window
	{
        /// <summary>
        /// Entry assembly whose metadata feeds the labels; every getter checks it for null and
        /// returns an empty string in that case.
        /// </summary>
        private System.Reflection.Assembly m_oAssembly;

		public AboutDlg()
		{
			// Must run before the label assignments below, because the labels are created by the
			// XAML it loads.
			this.InitializeComponent();

            // Get Version Number and Update About Box
            m_oAssembly = System.Reflection.Assembly.GetEntryAssembly();

            Title = String.Format("About {0}", ProductName);
            ProductLbl.Content  = String.Format("Product: {0}", ProductName);
            lblVersion.Content  = String.Format("Version: {0}", ProductVersion);
            lblCopyright.Content = String.Format("Copyright: {0}", CopyRightsDetail);
            lblCompany.Content = String.Format("Company Name: {0}", CompanyName);
		}
        private void OkClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult gives a ShowDialog caller a true result; Close then ends the
            // window.
            DialogResult = true;
            Close();
        }

        #region Assembly Attribute Accessors
        string ProductName
        {
            get
            {
                // Starts empty so that a missing assembly or a missing attribute yields "" rather
                // than null.
                string strProductName = "";
                if (m_oAssembly != null)
                {
                    // Only the first AssemblyProductAttribute is used, and false leaves inherited
                    // attributes out.
                    object[] oAttributes = m_oAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                    if (oAttributes != null && oAttributes.Length > 0)
                    {
                        strProductName = ((System.Reflection.AssemblyProductAttribute)oAttributes[0]).Product;
                    }

                    // Turns a null Product value into an empty string before it reaches
                    // String.Format.
                    if (string.IsNullOrEmpty(strProductName))
                    {
                        strProductName = "";
                    }
                }
                return strProductName;
            }
        }

        string ProductVersion
        {
            get
            {
                string strProductVersion = "";
                if (m_oAssembly != null)
                {
                    System.Reflection.AssemblyName oAssemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName();
                    if (oAssemblyName != null)
                    {
                        strProductVersion = oAssemblyName.Version.ToString();
                    }
                }
                return strProductVersion;
            }
        }

        string CopyRightsDetail
        {
            get
            {
                string strCopyRightsDetail = "";
                if (m_oAssembly != null)
                {
                    object[] oAttributes = m_oAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
                    if (oAttributes != null && oAttributes.Length > 0)
                    {
                        strCopyRightsDetail = ((System.Reflection.AssemblyCopyrightAttribute)oAttributes[0]).Copyright;
                    }

                    if (string.IsNullOrEmpty(strCopyRightsDetail))
                    {
                        strCopyRightsDetail = "";
                    }
                }
                return strCopyRightsDetail;
            }
        }

        string CompanyName
        {
            get
            {
                string strCompanyName = "";
                if (m_oAssembly != null)
                {
                    // Same pattern again for the company attribute.
                    object[] oAttributes = m_oAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
                    if (oAttributes != null && oAttributes.Length > 0)
                    {
                        strCompanyName = ((System.Reflection.AssemblyCompanyAttribute)oAttributes[0]).Company;
                    }

                    if (string.IsNullOrEmpty(strCompanyName))
                    {
                        strCompanyName = "";
                    }
                }
                return strCompanyName;
            }
        }
        #endregion
	}
}
