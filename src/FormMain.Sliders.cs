/*
 * Twelve slider channels on the main form are kept in step with the shared byte array slotArray.
 * Each channel pairs a numericUpDown that picks a slot number, a text box that shows that slot's
 * value and an inverted vertical scroll bar. Typed values, bar scrolling and key presses on a bar
 * write into slotArray only while MenuItemSetupMonitoring is unchecked, and then call
 * updateOverview for the slot. Choosing a slot number copies the stored value back into the
 * channel's text box and bar. The first selector also clamps its number and sets
 * firstSlidebarSlot, which selectors 2 to 9 fall back on when given a number out of range.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace DMX512control
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Commits a typed value for the slot chosen in numericUpDown4, but only when Return is
		/// pressed with non-empty text. Both the slot and the value come from Int32.Parse, which
		/// throws FormatException on text that is not a whole number. Every other key only reaches
		/// the checkFixedNumber call at the end.
		/// </summary>
		private void textBoxValue4_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue4.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown4.Text);
					value = Int32.Parse(textBoxValue4.Text);
					// Because && short-circuits, the range tests run before the byte cast. A typed
					// 300 therefore fails here and is never wrapped to 44. An unchanged value, or
					// any value while monitoring is checked, also skips the write.
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						// The bar is inverted: a stored 200 puts the bar at 55, so larger values
						// sit nearer the top of the vertical bar.
						vScrollBar4.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue4.Text = "";
					}
					
					// Runs whether or not the write happened, so the box always ends up showing
					// what slotArray holds. For example, if the slot holds 80 and the user types
					// 300, the box shows 80 again.
					textBoxValue4.Text = slotArray[slot].ToString();
				}
			}			
			
			// Overwrites numberEntered on every key press, not only on Return.
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Follows the same commit path as the fourth channel, wired to numericUpDown5,
		/// textBoxValue5 and vScrollBar5. A change to one of these handlers needs the same change
		/// in its sibling copies.
		/// </summary>
		private void textBoxValue5_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue5.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown5.Text);
					value = Int32.Parse(textBoxValue5.Text);
					// If slot 17 already holds 128, typing 128 and pressing Return fails the
					// inequality test. Nothing is written and updateOverview is not called, but
					// the text is still rewritten below.
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						vScrollBar5.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue5.Text = "";
					}
					
					textBoxValue5.Text = slotArray[slot].ToString();
				}
			}			
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Commits typed values for the sixth channel in the same way as the other text-box
		/// handlers.
		/// </summary>
		private void textBoxValue6_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue6.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown6.Text);
					value = Int32.Parse(textBoxValue6.Text);
					// While MenuItemSetupMonitoring is checked, this test refuses every typed
					// value, and the assignment after the block puts the stored value back.
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						vScrollBar6.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue6.Text = "";
					}
					
					textBoxValue6.Text = slotArray[slot].ToString();
				}
			}			
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Commits typed values for the seventh channel.
		/// </summary>
		private void textBoxValue7_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue7.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown7.Text);
					value = Int32.Parse(textBoxValue7.Text);
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						// Only this branch changes slotArray. The bar is then set from the stored
						// byte rather than from the typed int, so the box, the bar and the array
						// agree.
						slotArray[slot] = (byte)value;
						vScrollBar7.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue7.Text = "";
					}
					
					textBoxValue7.Text = slotArray[slot].ToString();
				}
			}			
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Commits typed values for the eighth channel.
		/// </summary>
		private void textBoxValue8_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue8.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown8.Text);
					value = Int32.Parse(textBoxValue8.Text);
					// A negative entry such as -5 parses without error but fails the lower bound,
					// so the slot keeps its value.
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						vScrollBar8.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue8.Text = "";
					}
					
					textBoxValue8.Text = slotArray[slot].ToString();
				}
			}			
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Commits typed values for the ninth channel.
		/// </summary>
		private void textBoxValue9_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue9.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown9.Text);
					value = Int32.Parse(textBoxValue9.Text);
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						// With the value just stored as 0, the bar moves to 255, the opposite end
						// from a stored 255.
						vScrollBar9.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue9.Text = "";
					}
					
					textBoxValue9.Text = slotArray[slot].ToString();
				}
			}			
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Commits typed values for the tenth channel.
		/// </summary>
		private void textBoxValue10_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue10.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown10.Text);
					value = Int32.Parse(textBoxValue10.Text);
					// The slot index is used without a range check, so the numericUpDown10 text
					// must already name an element of slotArray.
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						vScrollBar10.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue10.Text = "";
					}
					
					textBoxValue10.Text = slotArray[slot].ToString();
				}
			}			
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Commits typed values for the eleventh channel.
		/// </summary>
		private void textBoxValue11_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue11.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown11.Text);
					value = Int32.Parse(textBoxValue11.Text);
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						vScrollBar11.Value = 255 - slotArray[slot];
						// updateOverview gets the slot number, not the channel position 11.
						updateOverview(slot);
						textBoxValue11.Text = "";
					}
					
					textBoxValue11.Text = slotArray[slot].ToString();
				}
			}			
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// Commits typed values for the twelfth channel.
		/// </summary>
		private void textBoxValue12_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;
			int value;
			
			if(e.KeyCode == Keys.Return)
			{
				if(textBoxValue12.TextLength > 0)
				{
					slot = Int32.Parse(numericUpDown12.Text);
					value = Int32.Parse(textBoxValue12.Text);
					if((value >= 0) && (value <= 255) && ((byte)value != slotArray[slot]) && (MenuItemSetupMonitoring.Checked == false))
					{
						slotArray[slot] = (byte)value;
						vScrollBar12.Value = 255 - slotArray[slot];
						updateOverview(slot);
						textBoxValue12.Text = "";
					}
					
					// Restores the display even when the entry was refused, leaving the box with
					// the canonical decimal form of the stored byte, so a typed 007 is shown as 7.
					textBoxValue12.Text = slotArray[slot].ToString();
				}
			}
			
			numberEntered = checkFixedNumber(e);
		}
		
		/// <summary>
		/// When the box loses focus, any typed but uncommitted text is replaced with the value
		/// stored for the selected slot. Only Return in the KeyDown handlers commits an entry.
		/// </summary>
		private void textBoxValue1_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown1.Text);
		
			textBoxValue1.Text = slotArray[slot].ToString();
		}

		/// <summary>
		/// Restores the second channel's text from slotArray when it loses focus.
		/// </summary>
		private void textBoxValue2_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown2.Text);
		
			textBoxValue2.Text = slotArray[slot].ToString();
		}
		
		private void textBoxValue3_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown3.Text);
		
			textBoxValue3.Text = slotArray[slot].ToString();
		}
		
		/// <summary>
		/// Restores the fourth channel's text from slotArray. Text that was refused on Return has
		/// already been reset there, so this mainly clears unconfirmed typing.
		/// </summary>
		private void textBoxValue4_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown4.Text);
		
			textBoxValue4.Text = slotArray[slot].ToString();
		}

		private void textBoxValue5_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown5.Text);
		
			textBoxValue5.Text = slotArray[slot].ToString();
		}
		
		private void textBoxValue6_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown6.Text);
		
			textBoxValue6.Text = slotArray[slot].ToString();
		}
		
		private void textBoxValue7_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown7.Text);
		
			textBoxValue7.Text = slotArray[slot].ToString();
		}
		
		private void textBoxValue8_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown8.Text);
		
			textBoxValue8.Text = slotArray[slot].ToString();
		}
		
		private void textBoxValue9_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown9.Text);
		
			textBoxValue9.Text = slotArray[slot].ToString();
		}
		
		private void textBoxValue10_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown10.Text);
		
			textBoxValue10.Text = slotArray[slot].ToString();
		}
		
		private void textBoxValue11_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown11.Text);
		
			textBoxValue11.Text = slotArray[slot].ToString();
		}
		
		/// <summary>
		/// Restores the twelfth channel's text from slotArray when it loses focus.
		/// </summary>
		private void textBoxValue12_Leave(object sender, EventArgs e)
		{
			int slot = Int32.Parse(numericUpDown12.Text);
		
			textBoxValue12.Text = slotArray[slot].ToString();
		}
		
		/// <summary>
		/// Handles a key press on the first bar. It reads the bar's current position and stores its
		/// inverse in slotArray, so position 0 stores 255. Unlike the Scroll handler, it leaves the
		/// slot name and radio buttons unchanged.
		/// </summary>
		private void vScrollBar1_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown1.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar1.Value);
				textBoxValue1.Text = slotArray[slot].ToString();
			}
				
			// Sits outside the monitoring check, so the overview is refreshed for the slot even
			// when nothing was written.
			updateOverview(slot);
		}
		
		/// <summary>
		/// Key-press handler for the second bar, with the same inverse mapping as the first.
		/// </summary>
		private void vScrollBar2_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown2.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar2.Value);
				textBoxValue2.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		private void vScrollBar3_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown3.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar3.Value);
				textBoxValue3.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		private void vScrollBar4_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown4.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar4.Value);
				textBoxValue4.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		
		/// <summary>
		/// Key-press handler for the fifth bar. A bar position of 100 stores 155.
		/// </summary>
		private void vScrollBar5_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown5.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar5.Value);
				textBoxValue5.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		private void vScrollBar6_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown6.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar6.Value);
				textBoxValue6.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		private void vScrollBar7_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown7.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar7.Value);
				textBoxValue7.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		private void vScrollBar8_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown8.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar8.Value);
				textBoxValue8.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		/// <summary>
		/// Key-press handler for the ninth bar.
		/// </summary>
		private void vScrollBar9_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown9.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar9.Value);
				textBoxValue9.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		private void vScrollBar10_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown10.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar10.Value);
				textBoxValue10.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		private void vScrollBar11_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown11.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar11.Value);
				textBoxValue11.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		/// <summary>
		/// Key-press handler for the twelfth bar.
		/// </summary>
		private void vScrollBar12_KeyDown(object sender, KeyEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown12.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar12.Value);
				textBoxValue12.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
		}
		
		/// <summary>
		/// Handles scrolling on the first bar. It stores 255 minus the bar position, so a position
		/// of 30 stores 225, then refreshes the overview, the slot name and the radio buttons.
		/// </summary>
		private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown1.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar1.Value);
				textBoxValue1.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			// Passes the channel position 1, not the slot number that updateOverview and
			// updateSlotName receive.
			updateRadioButtons(1);
		}
		
		/// <summary>
		/// Scroll handler for the second bar. It differs from the first only in its controls and in
		/// the channel position 2 passed to updateRadioButtons.
		/// </summary>
		private void vScrollBar2_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown2.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar2.Value);
				textBoxValue2.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(2);
		}
		
		private void vScrollBar3_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown3.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar3.Value);
				textBoxValue3.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(3);
		}
		
		/// <summary>
		/// Scroll handler for the fourth bar. In monitoring mode slotArray and the text are left
		/// alone, but the three update calls still run.
		/// </summary>
		private void vScrollBar4_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown4.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar4.Value);
				textBoxValue4.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(4);
		}
		
		private void vScrollBar5_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown5.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar5.Value);
				textBoxValue5.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(5);
		}
		
		private void vScrollBar6_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown6.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar6.Value);
				textBoxValue6.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(6);
		}
		
		private void vScrollBar7_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown7.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar7.Value);
				textBoxValue7.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(7);
		}
		
		/// <summary>
		/// Scroll handler for the eighth bar.
		/// </summary>
		private void vScrollBar8_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown8.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar8.Value);
				textBoxValue8.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(8);
		}
		
		private void vScrollBar9_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown9.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar9.Value);
				textBoxValue9.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(9);
		}
		
		private void vScrollBar10_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown10.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar10.Value);
				textBoxValue10.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(10);
		}
		
		private void vScrollBar11_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown11.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar11.Value);
				textBoxValue11.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			updateRadioButtons(11);
		}
		
		/// <summary>
		/// Scroll handler for the twelfth bar.
		/// </summary>
		private void vScrollBar12_Scroll(object sender, ScrollEventArgs e)
		{
			int slot = Int32.Parse(numericUpDown12.Text);

			if(MenuItemSetupMonitoring.Checked == false)
			{
				slotArray[slot] = (byte)(255 - vScrollBar12.Value);
				textBoxValue12.Text = slotArray[slot].ToString();
			}
				
			updateOverview(slot);
			updateSlotName(slot);
			// The 12 here is the channel position and stays 12 whatever slot the selector shows.
			updateRadioButtons(12);
		}
		
		/// <summary>
		/// Handles a click on the first selector, which sets the start of the window of twelve
		/// consecutive slots. It clears the slot name box first, and updateSlotName refills it only
		/// when a number is present.
		/// </summary>
		private void numericUpDown1_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown1.Text != "")
			{
				slot = Int32.Parse(numericUpDown1.Text);
				// Clamps the start so that the whole window fits. If max_data_slots were 512, the
				// upper bound would be 501, and bar 12 could reach slot 512 (501 + 11).
				if(slot < 1)
				{
					slot = 1;
					numericUpDown1.Text = slot.ToString();
				}
				else if(slot > (max_data_slots-11))
				{
					slot = (max_data_slots-11);
					numericUpDown1.Text = slot.ToString();
				}
				// Stored so that selectors 2 to 9 can fall back to firstSlidebarSlot plus their
				// offset.
				firstSlidebarSlot = slot;
					
				// Previous is disabled only at slot 1. Next is disabled once the window reaches
				// the upper bound, so neither button can move the window past either end.
				buttonPrevious.Enabled = true;
				if(firstSlidebarSlot == 1)
				{
					buttonPrevious.Enabled = false;
				}
				buttonNext.Enabled = true;
				if(firstSlidebarSlot >= (max_data_slots-11))
				{
					buttonNext.Enabled = false;
				}
					
				// Uses the clamped slot, so the display matches the corrected number written back
				// to the selector.
				textBoxValue1.Text = slotArray[slot].ToString();
				vScrollBar1.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			// Runs even when the selector text is empty, in which case no slot is loaded.
			updateRadioButtons(1);
		}
		
		/// <summary>
		/// Handles a click on the second selector. Unlike the first selector it does no clamping
		/// and leaves firstSlidebarSlot alone; it only loads the chosen slot's value, bar position
		/// and name.
		/// </summary>
		private void numericUpDown2_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown2.Text != "")
			{
				slot = Int32.Parse(numericUpDown2.Text);
				textBoxValue2.Text = slotArray[slot].ToString();
				vScrollBar2.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(2);
		}
			
		/// <summary>
		/// Loads the third selector's slot into its text box and bar.
		/// </summary>
		private void numericUpDown3_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown3.Text != "")
			{
				slot = Int32.Parse(numericUpDown3.Text);
				textBoxValue3.Text = slotArray[slot].ToString();
				vScrollBar3.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(3);
		}
			
		private void numericUpDown4_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown4.Text != "")
			{
				slot = Int32.Parse(numericUpDown4.Text);
				textBoxValue4.Text = slotArray[slot].ToString();
				vScrollBar4.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(4);
		}
		
		/// <summary>
		/// Loads the fifth selector's slot. The parsed number is used as an index into slotArray
		/// without a bound check.
		/// </summary>
		private void numericUpDown5_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown5.Text != "")
			{
				slot = Int32.Parse(numericUpDown5.Text);
				textBoxValue5.Text = slotArray[slot].ToString();
				vScrollBar5.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(5);
		}
		
		private void numericUpDown6_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown6.Text != "")
			{
				slot = Int32.Parse(numericUpDown6.Text);
				textBoxValue6.Text = slotArray[slot].ToString();
				vScrollBar6.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(6);
		}
		
		private void numericUpDown7_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown7.Text != "")
			{
				slot = Int32.Parse(numericUpDown7.Text);
				textBoxValue7.Text = slotArray[slot].ToString();
				vScrollBar7.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(7);
		}
		
		private void numericUpDown8_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown8.Text != "")
			{
				slot = Int32.Parse(numericUpDown8.Text);
				textBoxValue8.Text = slotArray[slot].ToString();
				vScrollBar8.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(8);
		}
		/// <summary>
		/// Loads the ninth selector's slot into its text box and bar.
		/// </summary>
		private void numericUpDown9_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown9.Text != "")
			{
				slot = Int32.Parse(numericUpDown9.Text);
				textBoxValue9.Text = slotArray[slot].ToString();
				vScrollBar9.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(9);
		}
		private void numericUpDown10_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown10.Text != "")
			{
				slot = Int32.Parse(numericUpDown10.Text);
				textBoxValue10.Text = slotArray[slot].ToString();
				vScrollBar10.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(10);
		}
		
		private void numericUpDown11_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown11.Text != "")
			{
				slot = Int32.Parse(numericUpDown11.Text);
				textBoxValue11.Text = slotArray[slot].ToString();
				vScrollBar11.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(11);
		}
		
		/// <summary>
		/// Loads the twelfth selector's slot and marks channel position 12 in the radio buttons.
		/// </summary>
		private void numericUpDown12_Click(object sender, EventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(numericUpDown12.Text != "")
			{
				slot = Int32.Parse(numericUpDown12.Text);
				textBoxValue12.Text = slotArray[slot].ToString();
				vScrollBar12.Value = 255 - slotArray[slot];
				updateSlotName(slot);
			}
			updateRadioButtons(12);
		}
		
		/// <summary>
		/// Confirms a new window start in the first selector when Return is pressed, using the same
		/// 1 to max_data_slots-11 clamp as the click handler.
		/// </summary>
		private void numericUpDown1_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			// Clears the slot name on every key, not only on Return.
			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown1.Text != "")
				{
					slot = Int32.Parse(numericUpDown1.Text);
					// A typed 0 becomes 1 and is written back to the selector, so the shown number
					// always matches the slot used.
					if(slot < 1)
					{
						slot = 1;
						numericUpDown1.Text = slot.ToString();
					}
					else if(slot > (max_data_slots-11))
					{
						slot = (max_data_slots-11);
						numericUpDown1.Text = slot.ToString();
					}
					firstSlidebarSlot = slot;
					// Passes the clamped start to initSlaveControlWindow. Unlike the click
					// handler, this handler does not set the Previous and Next buttons.
					initSlaveControlWindow(slot);
					updateSlotName(slot);
				}
			}
		}

		/// <summary>
		/// Loads a typed slot into the second channel when Return is pressed, with a fallback for
		/// numbers outside the valid range.
		/// </summary>
		private void numericUpDown2_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown2.Text != "")
				{
					slot = Int32.Parse(numericUpDown2.Text);
					// Accepts 1 to max_data_slots, a wider range than the first selector allows,
					// so slotArray must have an element at index max_data_slots. Out-of-range
					// input falls back to this bar's place in the window. With firstSlidebarSlot
					// at 10, a typed 0 becomes 11.
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 1;
						numericUpDown2.Text = slot.ToString();
					}
					textBoxValue2.Text = slotArray[slot].ToString();
					vScrollBar2.Value = 255 - slotArray[slot];
					updateSlotName(slot);
				}
			}
		}	

		/// <summary>
		/// Loads a typed slot into the third channel, falling back to firstSlidebarSlot + 2.
		/// </summary>
		private void numericUpDown3_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown3.Text != "")
				{
					slot = Int32.Parse(numericUpDown3.Text);
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 2;
						numericUpDown3.Text = slot.ToString();
					}
					textBoxValue3.Text = slotArray[slot].ToString();
					vScrollBar3.Value = 255 - slotArray[slot];
					updateSlotName(slot);
				}
			}
		}
		
		/// <summary>
		/// Loads a typed slot into the fourth channel. If firstSlidebarSlot is 100, an out-of-range
		/// entry becomes 103.
		/// </summary>
		private void numericUpDown4_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown4.Text != "")
				{
					slot = Int32.Parse(numericUpDown4.Text);
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 3;
						numericUpDown4.Text = slot.ToString();
					}
					textBoxValue4.Text = slotArray[slot].ToString();
					vScrollBar4.Value = 255 - slotArray[slot];
					updateSlotName(slot);
				}
			}
		}

		/// <summary>
		/// Loads a typed slot into the fifth channel, falling back to firstSlidebarSlot + 4.
		/// </summary>
		private void numericUpDown5_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown5.Text != "")
				{
					slot = Int32.Parse(numericUpDown5.Text);
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 4;
						numericUpDown5.Text = slot.ToString();
					}
					textBoxValue5.Text = slotArray[slot].ToString();
					vScrollBar5.Value = 255 - slotArray[slot];
					updateSlotName(slot);
				}
			}
		}

		/// <summary>
		/// Loads a typed slot into the sixth channel, falling back to firstSlidebarSlot + 5.
		/// </summary>
		private void numericUpDown6_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown6.Text != "")
				{
					slot = Int32.Parse(numericUpDown6.Text);
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 5;
						numericUpDown6.Text = slot.ToString();
					}
					textBoxValue6.Text = slotArray[slot].ToString();
					vScrollBar6.Value = 255 - slotArray[slot];
					updateSlotName(slot);
				}
			}
		}

		/// <summary>
		/// Loads a typed slot into the seventh channel, falling back to firstSlidebarSlot + 6.
		/// </summary>
		private void numericUpDown7_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown7.Text != "")
				{
					slot = Int32.Parse(numericUpDown7.Text);
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 6;
						numericUpDown7.Text = slot.ToString();
					}
					textBoxValue7.Text = slotArray[slot].ToString();
					vScrollBar7.Value = 255 - slotArray[slot];
					updateSlotName(slot);
				}
			}
		}

		/// <summary>
		/// Loads a typed slot into the eighth channel, falling back to firstSlidebarSlot + 7.
		/// </summary>
		private void numericUpDown8_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown8.Text != "")
				{
					slot = Int32.Parse(numericUpDown8.Text);
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 7;
						numericUpDown8.Text = slot.ToString();
					}
					textBoxValue8.Text = slotArray[slot].ToString();
					vScrollBar8.Value = 255 - slotArray[slot];
					updateSlotName(slot);
				}
			}
		}
		
		/// <summary>
		/// Loads a typed slot into the ninth channel. The fallback offset is 8, one less than the
		/// channel position, because channel 1 shows firstSlidebarSlot itself.
		/// </summary>
		private void numericUpDown9_KeyDown(object sender, KeyEventArgs e)
		{
			int slot;

			textBoxSlotName.Text = "";
			if(e.KeyCode == Keys.Return)
			{
				if(numericUpDown9.Text != "")
				{
					slot = Int32.Parse(numericUpDown9.Text);
					if((slot < 1)||(slot > max_data_slots))
					{
						slot = firstSlidebarSlot + 8;
						numericUpDown9.Text = slot.ToString();
					}
					textBoxValue9.Text = slotArray[slot].ToString();
					vScrollBar9.Value = 255 - slotArray[slot];
					// Shows the name of the slot actually loaded, which is the fallback slot if
					// the typed number was out of range.
					updateSlotName(slot);
				}
			}
		}
	}
}
