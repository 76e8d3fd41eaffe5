/*
 * Builds a fixed-width "Settings" group box and hosts it as a single item inside a WinForms tool
 * strip. The controls it holds are a grid-size row with two numeric fields and two check boxes.
 * The whole control tree is built in the constructor as one nested initializer. Each control a
 * caller needs is captured into a property by an assignment expression inside that tree, so
 * callers read and write values through these properties rather than searching the layout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WindowGrid {
	public class ToolStripSettings : ToolStripControlHost{
		/// <summary>
		/// Assigned once inside the constructor's nested initializer, so it refers to the live
		/// control shown in the menu; the protected setter leaves reassignment to subclasses only.
		/// </summary>
		public NumericUpDown GridX { get; protected set; }
		public NumericUpDown GridY { get; protected set; }
		/// <summary>
		/// Both check boxes sit in their own docked panels, stacked under the grid row by the
		/// top-down flow panel.
		/// </summary>
		public CheckBox AutoStart { get; protected set; }
		public CheckBox Admin { get; protected set; }

		/// <summary>
		/// Setting the minimum and maximum width to the same 250 fixes the group box's width.
		/// AutoSize then lets its height follow the content, up to 1000.
		/// </summary>
		public ToolStripSettings():base( new GroupBox() {
				Font = new Font("Consolas",8,FontStyle.Bold,GraphicsUnit.Point,0),
				FlatStyle = FlatStyle.Popup,
				BackColor =  Color.LightGray,
				Text = "Settings",
				Margin = new Padding(0),
				Padding = new Padding(6),
				MinimumSize = new Size(250,10),
				MaximumSize = new Size(250,1000),				
				AutoSize = true
			}
		) {
			// These set the host item's spacing inside the tool strip, not the group box's inner
			// padding.
			Margin = new Padding(0, 6, 0, 6);
			Padding = new Padding(0);
			// Control is the group box passed to the base constructor. Its sizes are read below,
			// so inner panels get 250 minus 6 plus 6 padding, which is 238 wide, and fit inside
			// the border.
			Control.Controls.Add(
				new FlowLayoutPanel() {
					Font =new Font("Consolas",10,FontStyle.Regular,GraphicsUnit.Point,0),
					FlowDirection = FlowDirection.TopDown,
					Margin = new Padding(0),			
					Padding = new Padding(0),
					Dock = DockStyle.Fill,
					MinimumSize = new Size(Control.MinimumSize.Width - Control.Padding.Horizontal, 10),
					MaximumSize = new Size(Control.MaximumSize.Width - Control.Padding.Horizontal, 1000),
					AutoSize = true,
					Controls =  {
						new TableLayoutPanel(){
							// The first column takes 100 percent of the leftover width, so the
							// label stretches. The second column autosizes to fit the numeric
							// fields and their "x" separator.
							Margin = new Padding(0),
							Padding = new Padding(0),
							Dock = DockStyle.Fill,
							AutoSize = true,
							ColumnCount = 2,
							RowCount = 1,
							MinimumSize = new Size(Control.MinimumSize.Width - Control.Padding.Horizontal, 10),
							MaximumSize = new Size(Control.MaximumSize.Width - Control.Padding.Horizontal, 1000),
							ColumnStyles = {
								new ColumnStyle( SizeType.Percent,100F),
								new ColumnStyle( SizeType.AutoSize)
							},
							Controls =  {
								new Label() {
									// Controls fill the two-column table in the order they are
									// added, so this label lands in the first column and the flow
									// panel in the second.
									Text = "Grid",
									FlatStyle = FlatStyle.System,
									Margin = new Padding(0),
									Padding = new Padding(0),
									Dock = DockStyle.Fill,
									AutoSize = false
								},
								new FlowLayoutPanel() {
									Margin = new Padding(0),			
									Padding = new Padding(0),
									FlowDirection = FlowDirection.LeftToRight,									
									Dock = DockStyle.Fill,
									AutoSize = true,									
									WrapContents = false,
									Controls =  {
										 (GridX = new NumericUpDown() {
												TabIndex = 1,
												TabStop = true,
												Width = 40,
												Margin = new Padding(0),			
												Padding = new Padding(0),
												TextAlign = HorizontalAlignment.Center,
												Anchor = AnchorStyles.Left,
												BorderStyle = BorderStyle.None
										}),
										new Label() {
											Text = "x",
											Margin = new Padding(3,0,3,0),
											Padding = new Padding(0),
											Anchor = AnchorStyles.Left,
											AutoSize = true
										},
										(GridY = new NumericUpDown() {
												TabIndex = 2,
												TabStop = true,
												Width = 40,
												Margin = new Padding(0),			
												Padding = new Padding(0),
												TextAlign = HorizontalAlignment.Center,
												Anchor = AnchorStyles.Left,
												BorderStyle = BorderStyle.None
										})
									}
								}
							}
						},
						new Panel() {
							Margin = new Padding(0),
							Padding = new Padding(0),
							Dock = DockStyle.Fill,
							AutoSize = true,
							Controls =  {
								(AutoStart = new CheckBox() {
									TabIndex = 3,
									TabStop = true,									
									Text = "Auto Start",									
									FlatStyle = FlatStyle.System,
									Margin = new Padding(0),
									Padding =  new Padding(0),
									CheckAlign = ContentAlignment.MiddleRight,
									Dock = DockStyle.Fill,
									AutoSize = true
								})
							}
						},
						new Panel() {
							Margin = new Padding(0),
							Padding = new Padding(0),
							Dock = DockStyle.Fill,
							AutoSize = true,
							Controls =  {
								(Admin = new CheckBox() {
									Text = "Is Administrator",									
									FlatStyle = FlatStyle.System,
									Margin = new Padding(0),
									Padding =  new Padding(0),
									CheckAlign = ContentAlignment.MiddleRight,
									Dock = DockStyle.Fill,
									AutoSize = true
								})
							}
						}
					}
				}
			);
		}
	}
}
