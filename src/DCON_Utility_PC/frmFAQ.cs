/*
 * Builds a FAQ browser with one tab per subfolder of the folder passed to the constructor, each
 * tab listing that subfolder's file names, and starts a process on a file when it is selected.
 * Loading runs in a fixed order. It builds the tabs, records the form's texts into the shared gIO,
 * saves them once as the English set, then loads the UI text and replaces captions that match. gIO
 * is first filled by LoadToolINI in the constructor, right after its module ID is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DCON_Utility_PC
{
using LANNOTRA;

	public
	class frmFAQ : Form
	{

		/// <summary>
		/// frmFAQ_Load appends subfolder names to this root with no separator, so it must end with
		/// a backslash.
		/// </summary>
		private string folderPath = string.Empty;
		public frmFAQ(string path)
		{
			// gIO already exists here because its field initializer runs before the constructor
			// body, so the ID is in place before LoadToolINI receives it.
			gIO.module.ID = "FAQ";
			LANNOTRA.Document.LoadToolINI(ref gIO);
			folderPath = path;
			InitializeComponent();
		}

		/// <summary>
		/// Replaced on each load; each name becomes both a tab caption and the Tag of that tab's
		/// list box.
		/// </summary>
		System.Collections.Generic.List<string> folders = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Handler for the list boxes built in frmFAQ_Load. A list's file opens from its own folder,
		/// the one its Tag names.
		/// </summary>
		void SelectFAQ(object sender, System.EventArgs e)
		{
			ListBox obj = (ListBox)sender;
			if ((obj.Items.Count > 0))
			{
				string str = (string)obj.Items[obj.SelectedIndex];
				// For a list tagged "docs" and an item "a.pdf" this passes "docs\a.pdf" to
				// OpenFAQ.
				OpenFAQ((string)obj.Tag + "\\" + str);
			}
		}

		/// <summary>
		/// Shared UI-text state: GetUIText adds name/text pairs to it, and LoadUIText matches
		/// captions against its parallel uiName and uiValue lists.
		/// </summary>
		LANNOTRA.CIO gIO = new LANNOTRA.CIO();

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFAQ));
			this.tabFolder = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.lstItem_en = new System.Windows.Forms.ListBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lstItem_tc = new System.Windows.Forms.ListBox();
			this.tabFolder.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			//
			//tabFolder
			//
			this.tabFolder.Controls.Add(this.tabPage1);
			this.tabFolder.Controls.Add(this.tabPage2);
			this.tabFolder.Font = new System.Drawing.Font("PMingLiU", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(136));
			this.tabFolder.Location = new System.Drawing.Point(0, 4);
			this.tabFolder.Name = "tabFolder";
			this.tabFolder.SelectedIndex = 0;
			this.tabFolder.Size = new System.Drawing.Size(882, 555);
			this.tabFolder.TabIndex = 4;
			//
			//tabPage1
			//
			this.tabPage1.Controls.Add(this.lstItem_en);
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(874, 526);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "English";
			this.tabPage1.UseVisualStyleBackColor = true;
			//
			//lstItem_en
			//
			this.lstItem_en.FormattingEnabled = true;
			this.lstItem_en.HorizontalScrollbar = true;
			this.lstItem_en.ItemHeight = 15;
			this.lstItem_en.Location = new System.Drawing.Point(3, 3);
			this.lstItem_en.Name = "lstItem_en";
			this.lstItem_en.ScrollAlwaysVisible = true;
			this.lstItem_en.Size = new System.Drawing.Size(871, 529);
			this.lstItem_en.TabIndex = 0;
			this.lstItem_en.SelectedIndexChanged += new System.EventHandler(this.lstItem_en_SelectedIndexChanged);
			//
			//tabPage2
			//
			this.tabPage2.Controls.Add(this.lstItem_tc);
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(874, 526);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Chinese";
			this.tabPage2.UseVisualStyleBackColor = true;
			//
			//lstItem_tc
			//
			this.lstItem_tc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstItem_tc.Font = new System.Drawing.Font("PMingLiU", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(136));
			this.lstItem_tc.FormattingEnabled = true;
			this.lstItem_tc.HorizontalScrollbar = true;
			this.lstItem_tc.ItemHeight = 15;
			this.lstItem_tc.Location = new System.Drawing.Point(5, 6);
			this.lstItem_tc.Name = "lstItem_tc";
			this.lstItem_tc.ScrollAlwaysVisible = true;
			this.lstItem_tc.Size = new System.Drawing.Size(866, 512);
			this.lstItem_tc.TabIndex = 4;
			this.lstItem_tc.SelectedIndexChanged += new System.EventHandler(this.lstItem_tc_SelectedIndexChanged);
			//
			//frmFAQ
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 12.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(883, 559);
			this.Controls.Add(this.tabFolder);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFAQ";
			this.Text = "frmFAQ";
			this.Load += new System.EventHandler(this.frmFAQ_Load);
			this.tabFolder.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void lstItem_tc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ((lstItem_tc.Items.Count > 0))
			{
				string str = (string)lstItem_tc.Items[lstItem_tc.SelectedIndex];
				// The folder prefix is fixed here, whereas SelectFAQ takes it from the list's Tag.
				OpenFAQ("tranditional_chinese\\" + str);
			}
		}

		private void lstItem_en_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ((lstItem_en.Items.Count > 0))
			{
				string str = (string)lstItem_en.Items[lstItem_en.SelectedIndex];
				OpenFAQ("english\\" + str);
			}
		}

		private void frmFAQ_Load(object sender, System.EventArgs e)
		{
			this.Text = "FAQ List, select the item to open the file";
			// Clearing first makes TabPages[i] below always the tab just added for the i-th
			// folder.
			tabFolder.TabPages.Clear();
			folders = LANNOTRA.FileUtil.GetDirectoryList(folderPath);
			if ((folders.Count > 0))
			{
				int i = 0;
				foreach (string s in folders)
				{
					tabFolder.TabPages.Add(s);
					ListBox lb = new ListBox();
					// The designer list is no longer shown, but its size still serves as the
					// template for every new list.
					lb.Size = lstItem_en.Size;
					lb.Tag = s;
					tabFolder.TabPages[i].Controls.Add(lb);
					// The trailing backslash makes FileNameList look inside the subfolder itself.
					System.Collections.Generic.List<string> fs = LANNOTRA.FileUtil.FileNameList(folderPath + s + "\\");
					if (fs.Count > 0)
					{
						foreach (string myFile in fs)
						{
							lb.Items.Add(myFile);
						}
					}
					lb.SelectedIndexChanged += SelectFAQ;
					i += 1;
				}
			}
			// GetUIText must run before the save so the recorded texts are in gIO, and LoadUIText
			// runs last so the loaded translation is applied to the finished tabs.
			GetUIText();
			// The flag is set before saving, so only a load that finds it false writes the
			// recorded texts as the English set.
			if (!gIO.LangSaved)
			{
				gIO.LangSaved = true;
				LANNOTRA.Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
			}
			LoadUIText();
		}

		private void OpenFAQ(string filePath)
		{
			// Files resolve under the application's FAQ folder rather than folderPath, so the
			// listed subfolders must also exist there for a selection to open.
			string strFileName = LANNOTRA.Platform.GetAppPath() + "\\FAQ\\" + filePath;
			// Disposing the Process object releases only this component; the started program keeps
			// running.
			using (System.Diagnostics.Process myProcess = new System.Diagnostics.Process())
			{
				myProcess.StartInfo.FileName = strFileName;
				myProcess.Start();
			}
		}

		/// <summary>
		/// Applies the system font settings to each top-level control, then translates captions. A
		/// caption's trimmed text must exactly match a uiName entry, and it is replaced by the
		/// uiValue at the same index; the first match wins and unmatched text stays as it is. It
		/// descends into tab pages and one level of nested TabControl.
		/// </summary>
		private void LoadUIText()
		{
			LANNOTRA.Document.LoadSystemPara();
			FontStyle FStyle = FontStyle.Regular;
			float FSize = 10F;
			int i = 0;
			LANNOTRA.Document.LoadUIText(ref gIO);
			try
			{
				foreach (Control c in this.Controls)
				{
					// fontStype 0 gives regular and any other value bold; fontType 0 picks Arial
					// and any other value Tahoma.
					if (LANNOTRA.Var.fontStype == 0)
					{
						FStyle = FontStyle.Regular;
					}
					else
					{
						FStyle = FontStyle.Bold;
					}
					FSize = LANNOTRA.Var.fontSize;
					if (LANNOTRA.Var.fontType == 0)
					{
						c.Font = new Font("Arial", FSize, FStyle);
					}
					else
					{
						c.Font = new Font("Tahoma", FSize, FStyle);
					}
					switch (c.GetType().Name.Trim())
					{
						case "ComboBox":
							break;
						case "TextBox":
							break;
						case "RichTextBox":
							break;
						case "TabControl":
							TabControl tc = (TabControl)c;
							for (int k = 0; (k < tc.TabPages.Count); k++)
							{
								// i counts positions in uiName, so it restarts at 0 for each
								// lookup; a tab whose text equals uiName[3] becomes uiValue[3].
								i = 0;
									foreach (string s0 in gIO.uiName)
									{
										if ((tc.TabPages[k].Text.Trim() == s0))
										{
											tc.TabPages[k].Text = gIO.uiValue[i];
											break;
										}
										i++;
									}
								foreach (Control c1 in tc.TabPages[k].Controls)
								{
									switch (c1.GetType().Name.Trim())
									{
										case "ComboBox":
											break;
										case "TextBox":
											break;
										case "NumericUpDown":
											break;
										// List boxes are skipped, so FAQ file names are never
										// translated.
										case "ListBox":
											break;
										case "RichTextBox":
											break;
										case "TabControl":
											TabControl tc2 = (TabControl)c1;
											for (int k2 = 0; (k2 < tc2.TabPages.Count); k2++)
											{
												i = 0;
												foreach (string s20 in gIO.uiName)
												{
													if ((tc2.TabPages[k2].Text.Trim() == s20))
													{
														tc2.TabPages[k2].Text = gIO.uiValue[i];
														break;
													}
													i++;
												}
												foreach (Control c3 in tc2.TabPages[k2].Controls)
												{
													switch (c3.GetType().Name.Trim())
													{
														case "ComboBox":
															break;
														case "TextBox":
															break;
														case "NumericUpDown":
															break;
														case "ListBox":
															break;
														case "RichTextBox":
															break;
														default:
															i = 0;
																foreach (string s5 in gIO.uiName)
																{
																	if ((c3.Text.Trim() == s5))
																	{
																		c3.Text = gIO.uiValue[i];
																		break;
																	}
																	i++;
																}
															break;
													}
												}
											}
											break;
										default:
											i = 0;
												foreach (string s1 in gIO.uiName)
												{
													if ((c1.Text.Trim() == s1))
													{
														c1.Text = gIO.uiValue[i];
														break;
													}
													i++;
												}
											break;
									}
								}
							}
							break;
						case "ListBox":
							break;
						default:
							i = 0;
								foreach (string s in gIO.uiName)
								{
									if ((c.Text.Trim() == s))
									{
										c.Text = gIO.uiValue[i];
										break;
									}
									i++;
								}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception ends the walk, and the controls already changed keep their new font
				// and text.
				EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
			}
		}

		/// <summary>
		/// Records each control's Name and trimmed Text into gIO through AddUITextToIO, walking the
		/// same tree and skipping the same types as LoadUIText. Tab pages are recorded even when
		/// their text is empty; other controls are recorded only when their text is non-empty.
		/// </summary>
		private void GetUIText()
		{
			string TagName = string.Empty;
			string Txt = string.Empty;
			try
			{
				foreach (Control c in this.Controls)
				{
					switch (c.GetType().Name.Trim())
					{
						case "ComboBox":
							break;
						case "TextBox":
							break;
						case "RichTextBox":
							break;
						case "TabControl":
							TabControl tc = (TabControl)c;
							for (int k = 0; (k < tc.TabPages.Count); k++)
							{
								TagName = tc.TabPages[k].Name.Trim();
								Txt = tc.TabPages[k].Text.Trim();
								LANNOTRA.Document.AddUITextToIO(TagName, Txt, gIO);
								foreach (Control c1 in tc.TabPages[k].Controls)
								{
									switch (c1.GetType().Name.Trim())
									{
										case "ComboBox":
											break;
										case "TextBox":
											break;
										case "NumericUpDown":
											break;
										case "ListBox":
											break;
										case "RichTextBox":
											break;
										case "TabControl":
											TabControl tc2 = (TabControl)c1;
											for (int k2 = 0; (k2 < tc2.TabPages.Count); k2++)
											{
												TagName = tc2.TabPages[k2].Name.Trim();
												Txt = tc2.TabPages[k2].Text.Trim();
												LANNOTRA.Document.AddUITextToIO(TagName, Txt, gIO);
												foreach (Control c11 in tc2.TabPages[k2].Controls)
												{
													switch (c11.GetType().Name.Trim())
													{
														case "ComboBox":
															break;
														case "TextBox":
															break;
														case "NumericUpDown":
															break;
														case "ListBox":
															break;
														case "RichTextBox":
															break;
														default:
															TagName = c11.Name.Trim();
															Txt = c11.Text.Trim();
															if (Txt != "" && Txt != null)
															{
																LANNOTRA.Document.AddUITextToIO(TagName, Txt, gIO);
															}
															break;
													}
												}
											}
											break;
										default:
											TagName = c1.Name.Trim();
											Txt = c1.Text.Trim();
											if (Txt != "" && Txt != null)
											{
												LANNOTRA.Document.AddUITextToIO(TagName, Txt, gIO);
											}
											break;
									}
								}
							}
							break;
						case "ListBox":
							break;
						default:
							TagName = c.Name.Trim();
							Txt = c.Text.Trim();
							if (Txt != "" && Txt != null)
							{
								LANNOTRA.Document.AddUITextToIO(TagName, Txt, gIO);
							}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Pairs added before the failure remain in gIO.
				EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
			}
		}

		#region "Declaration windows' handle: components, tabFolder, tabPage1, tabPage2, lstItem_tc, lstItem_en"

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl tabFolder;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.ListBox lstItem_en;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListBox lstItem_tc;

		#endregion

		#region "Windows form designer generated code to dispose"

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

	}
}
