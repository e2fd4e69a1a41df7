/*
 * Turns server XML replies into status items, product details or data rows, and decides whether a
 * machine's stored or supplied keys count as a valid license. ParseAllResults walks the children
 * of a LicenseResponse element and maps known tag names to status entries in an ItemGroup. It can
 * also build a combined activation message. ParseProductResults copies fields of a Product element
 * into a caller-supplied product info object. ValidateMachineLicenseEx runs ValidateLicenseEx and
 * reduces the instance's status bit mask to a yes/no answer.
 */
using System;
using System.Collections;
using System.Data;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		/// <summary>
		/// Returns the text of the first direct child named tag, or defaultValue when no such child
		/// exists; an element that is present but empty yields an empty string, not the default.
		/// </summary>
		private string ReadElementValue(XElement root, string tag, string defaultValue)
		{
			XElement xElement = root.Element(tag);
			bool flag = xElement == null;
			string result;
			if (flag)
			{
				result = defaultValue;
			}
			else
			{
				result = xElement.Value;
			}
			return result;
		}
		public static ItemGroup ParseAllResults(string results, string prefix, string encKey, out string keys, ref bool hasErrors)
		{
			keys = string.Empty;
			return QlmLicense.ParseAllResults(results, prefix, encKey, false, out keys, ref hasErrors);
		}
		/// <summary>
		/// The prefix is added only to values that become status entries or keys; UserName,
		/// Company, Street and ZipCode are stored raw. Tag names are matched case-insensitively. If
		/// the root is not LicenseResponse, SelectSingleNode returns null and reading ChildNodes
		/// throws, which lands in the catch as a parse error.
		/// </summary>
		public static ItemGroup ParseAllResults(string results, string prefix, string encKey, bool addActivationMessage, out string keys, ref bool hasErrors)
		{
			keys = string.Empty;
			ItemGroup results2 = new ItemGroup();
			try
			{
				bool flag = string.IsNullOrEmpty(results);
				if (flag)
				{
					hasErrors = true;
					results2.AddStatus("No license data was returned.", TreeNode.Stage2.Error);
					return results2;
				}
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, external entities and DTD references in the reply are not
				// fetched.
				xmlDocument.XmlResolver = null;
				xmlDocument.LoadXml(results);
				XmlNode responseNode = xmlDocument.SelectSingleNode("LicenseResponse");
				string text = string.Empty;
				string text2 = string.Empty;
				string text3 = string.Empty;
				string text4 = string.Empty;
				string text6 = string.Empty;
				string text7 = string.Empty;
				string text8 = string.Empty;
				// Stays true unless an ExpirationDate child is seen; it gates the activation
				// message below.
				bool flag3 = true;
				XmlNodeList xmlNodeList = responseNode.ChildNodes;
				bool flag2 = xmlNodeList != null;
				if (flag2)
				{
					IEnumerator enumerator = xmlNodeList.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							XmlNode xmlNode = (XmlNode)enumerator.Current;
							string text9 = xmlNode.InnerText;
							bool flag4 = !string.IsNullOrEmpty(prefix);
							if (flag4)
							{
								text9 = prefix + text9;
							}
							bool flag5 = string.Compare(xmlNode.Name, "ActivationKey", true) == 0;
							if (flag5)
							{
								results2.AddStatus(text9, TreeNode.Stage2.Information);
							}
							bool flag6 = string.Compare(xmlNode.Name, "ComputerKey", true) == 0;
							if (flag6)
							{
								results2.AddStatus(text9, TreeNode.Stage2.Valid);
							}
							bool flag7 = string.Compare(xmlNode.Name, "ExpirationDate", true) == 0;
							// An ExpirationDate child is recorded as an Error entry and suppresses
							// the activation message.
							if (flag7)
							{
								flag3 = false;
								results2.AddStatus(text9, TreeNode.Stage2.Error);
							}
							bool flag8 = string.Compare(xmlNode.Name, "UserName", true) == 0;
							if (flag8)
							{
								text = xmlNode.InnerText;
							}
							bool flag9 = string.Compare(xmlNode.Name, "Company", true) == 0;
							if (flag9)
							{
								text2 = xmlNode.InnerText;
							}
							bool flag10 = string.Compare(xmlNode.Name, "Street", true) == 0;
							if (flag10)
							{
								text3 = xmlNode.InnerText;
							}
							bool flag11 = string.Compare(xmlNode.Name, "ZipCode", true) == 0;
							if (flag11)
							{
								text4 = xmlNode.InnerText;
							}
							bool flag14 = string.Compare(xmlNode.Name, "ComputerKeyContents", true) == 0;
							if (flag14)
							{
								// If several ComputerKeyContents children exist, the last one
								// wins.
								keys = text9;
								results2.AddStatus(string.Format("Computer key: {0}", text9), TreeNode.Stage2.Information);
							}
							// Company also serves as the trigger to read Welcome, Message and
							// Progress.
							bool flag15 = string.Compare(xmlNode.Name, "Company", true) == 0;
							if (flag15)
							{
								// These lookups run only when a Company child exists, so without
								// one Welcome, Message and Progress stay empty even if present.
								XmlNode xmlNode2 = responseNode.SelectSingleNode("Welcome");
								bool flag16 = xmlNode2 != null;
								if (flag16)
								{
									text7 = xmlNode2.InnerText;
								}
								XmlNode xmlNode3 = responseNode.SelectSingleNode("Message");
								bool flag17 = xmlNode3 != null;
								if (flag17)
								{
									text8 = xmlNode3.InnerText;
								}
								XmlNode xmlNode4 = responseNode.SelectSingleNode("Progress");
								bool flag18 = xmlNode4 != null;
								if (flag18)
								{
									text6 = xmlNode4.InnerText;
								}
							}
						}
					}
					finally
					{
						IDisposable disposable = enumerator as IDisposable;
						bool flag19 = disposable != null;
						if (flag19)
						{
							disposable.Dispose();
						}
					}
					bool flag20 = addActivationMessage && flag3;
					if (flag20)
					{
						// UserName is preferred over Company, and ZipCode over Street. For
						// example, with an empty UserName, Company "C", empty ZipCode and Street
						// "S", the line reads "Your license is valid till C S".
						string text10 = string.IsNullOrEmpty(text) ? text2 : text;
						string fmt = string.IsNullOrEmpty(text4) ? text3 : text4;
						string text11 = "Your license is valid till " + text10 + " " + fmt;
						// Each extra part is set off by a blank line. With Message "M" and
						// Progress "P" but no Welcome, the text gets "\r\n", then "\r\nM", then
						// "\r\n\r\nP", giving base + "\r\n\r\nM\r\n\r\nP".
						bool flag21 = !string.IsNullOrEmpty(text8) || !string.IsNullOrEmpty(text7) || !string.IsNullOrEmpty(text6);
						if (flag21)
						{
							text11 += "\r\n";
							bool flag26 = !string.IsNullOrEmpty(text8);
							if (flag26)
							{
								text11 = text11 + "\r\n" + text8;
							}
							bool flag22 = !string.IsNullOrEmpty(text7);
							if (flag22)
							{
								bool flag23 = !string.IsNullOrEmpty(text8);
								if (flag23)
								{
									text11 += "\r\n";
								}
								text11 = text11 + "\r\n" + text7;
							}
							bool flag24 = !string.IsNullOrEmpty(text6);
							if (flag24)
							{
								bool flag25 = !string.IsNullOrEmpty(text8) || !string.IsNullOrEmpty(text7);
								if (flag25)
								{
									text11 += "\r\n";
								}
								text11 = text11 + "\r\n" + text6;
							}
						}
						results2.AddStatus(text11, TreeNode.Stage2.Information);
					}
				}
			}
			catch (Exception ex)
			{
				// The raw reply is included in the error text after the exception message.
				results2.AddStatus(string.Format("An error occurred parsing license response data.\r\n{0}\r\n\r\n{1}", ex.Message, results), TreeNode.Stage2.Error);
				hasErrors = true;
			}
			finally
			{
				// The flag's final value always comes from the group, so the true values set
				// earlier only matter through the Error entries added alongside them.
				hasErrors = results2.HasErrors;
			}
			return results2;
		}
		/// <summary>
		/// Returns the rows of the first table only, and null when the XML cannot be turned into a
		/// DataSet or when that table is missing or has no rows, so callers must check for null
		/// rather than an empty collection.
		/// </summary>
		public DataRowCollection ReadDataSet(string dataSet)
		{
			DataRowCollection result = null;
			DataSet dataSet2 = Utils.TryXMLToDataSet(dataSet);
			bool flag2 = dataSet2 != null;
			if (flag2)
			{
				bool flag3 = dataSet2.Tables.Count > 0;
				if (flag3)
				{
					bool flag4 = dataSet2.Tables[0].Rows.Count > 0;
					if (flag4)
					{
						result = dataSet2.Tables[0].Rows;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Returns false for an empty reply or any exception, with the exception text and reply
		/// appended to message. A missing Product element still returns true and leaves pi
		/// unchanged. Each field is copied only when its element exists, so absent fields keep pi's
		/// earlier values.
		/// </summary>
		public bool ParseProductResults(string results, ref IQlmProductInfo pi, ref string message)
		{
			bool flag = true;
			message = string.Empty;
			try
			{
				bool flag2 = string.IsNullOrEmpty(results);
				if (flag2)
				{
					flag = false;
				}
				else
				{
					XmlNode xmlNode = null;
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.LoadXml(results);
					xmlNode = xmlDocument.SelectSingleNode("/Product");
					bool flag3 = xmlNode != null;
					if (flag3)
					{
						XmlNode xmlNode2 = xmlNode.SelectSingleNode("Id");
						bool flag4 = xmlNode2 != null;
						if (flag4)
						{
							// A non-numeric Id is ignored so the remaining fields are still read.
							try
							{
								pi.ProductID = Convert.ToInt32(xmlNode2.InnerText);
							}
							catch
							{
							}
						}
						XmlNode xmlNode3 = xmlNode.SelectSingleNode("Name");
						bool flag5 = xmlNode3 != null;
						if (flag5)
						{
							pi.ProductName = xmlNode3.InnerText;
						}
						XmlNode xmlNode4 = xmlNode.SelectSingleNode("Url");
						bool flag6 = xmlNode4 != null;
						if (flag6)
						{
							pi.LatestVersionUrl = xmlNode4.InnerText;
						}
						XmlNode xmlNode7 = xmlNode.SelectSingleNode("Version");
						bool flag9 = xmlNode7 != null;
						if (flag9)
						{
							pi.LatestVersion = xmlNode7.InnerText;
						}
						XmlNode xmlNode5 = xmlNode.SelectSingleNode("ReleaseDate");
						bool flag7 = xmlNode5 != null;
						if (flag7)
						{
							try
							{
								string innerText = xmlNode5.InnerText;
								// With a null provider the current culture is used, and "/" in the
								// pattern stands for that culture's date separator; a mismatch is
								// swallowed and ReleaseDate is left as it was.
								pi.ReleaseDate = DateTime.ParseExact(innerText, "yyyy/MM/dd", null);
							}
							catch
							{
							}
						}
						XmlNode xmlNode6 = xmlNode.SelectSingleNode("Features");
						bool flag8 = xmlNode6 != null;
						if (flag8)
						{
							pi.Features = xmlNode6.InnerText;
						}
					}
				}
			}
			catch (Exception ex)
			{
				message += string.Format("An error occurred parsing license response data.\r\n{0}\r\n\r\n{1}", ex.Message, results);
				flag = false;
			}
			return flag;
		}
		public bool ValidateMachineLicense(string machineID, ref string errorMsg)
		{
			string text = string.Empty;
			string text2 = string.Empty;
			// Returns false without touching errorMsg when stored keys cannot be read; otherwise
			// the first key read is passed as the activation key and the second as the computer
			// key.
			bool flag = !this.ReadKeys(ref text, ref text2);
			return !flag && this.ValidateMachineLicenseEx(text, text2, machineID, ref errorMsg);
		}
		public bool ValidateMachineLicenseEx(string activationKey, string computerKey, string machineID, ref string errorMsg)
		{
			// A non-empty computer key takes priority, and the activation key is checked only when
			// the computer key is empty or null.
			bool flag = !string.IsNullOrEmpty(computerKey);
			if (flag)
			{
				errorMsg = this.ValidateLicenseEx(computerKey, machineID);
			}
			else
			{
				errorMsg = this.ValidateLicenseEx(activationKey, machineID);
			}
			bool flag2 = false;
			int license = this.GetStatus();
			// Any of bits 8, 16, 32, 128 or 256 rejects outright. Otherwise bit 4 accepts unless
			// bit 64 is set, and bit 2 alone accepts. For example, a status of 6 gives true, 68
			// gives false and 0 gives false.
			bool flag3 = Utils.MaskContains(license, 8) || Utils.MaskContains(license, 16) || Utils.MaskContains(license, 32) || Utils.MaskContains(license, 256) || Utils.MaskContains(license, 128);
			bool flag4 = flag3;
			if (flag4)
			{
				flag2 = false;
			}
			else
			{
				bool flag5 = Utils.MaskContains(license, 4);
				bool flag6 = flag5;
				if (flag6)
				{
					bool flag7 = Utils.MaskContains(license, 64);
					bool flag8 = flag7;
					if (flag8)
					{
						flag2 = false;
					}
					else
					{
						flag2 = true;
					}
				}
				else
				{
					bool flag9 = Utils.MaskContains(license, 2);
					bool flag10 = flag9;
					if (flag10)
					{
						flag2 = true;
					}
				}
			}
			// Bit 512 overrides every earlier outcome, so a status of 514 returns false even
			// though bit 2 is set.
			bool flag11 = Utils.MaskContains(license, 512);
			bool flag12 = flag11;
			if (flag12)
			{
				flag2 = false;
			}
			return flag2;
		}
	}
}
