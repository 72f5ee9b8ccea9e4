/*
 * Fills and manages the before and after calibration entry boxes of the user-calibration view for
 * white, red, green and blue, each with a luminance and two chromaticity boxes. Stored calibration
 * data for the chosen channel is read through MainWindow.MainInstance and pushed into the boxes,
 * and the calibration type picks which colour groups are read-only or editable.
 * LoadUserCalibrationValue and IncludingReadingOfData are the entry points; they run before
 * DisplayInputData, which clears, reads and fills. The channel combo selection and the
 * caliblationType field are the shared state most methods branch on. Product type (Cs, Ls or
 * other) also decides whether the white x/y boxes take part.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.ViewModel;
using Dradevio;
namespace Peaks_LightColorApplication.View
{
	public partial class UserCalibrationView : UserControl
	{
		/// <summary>
		/// Shows the stored calibration for the selected channel: the combo index is zero-based and
		/// channels are one-based, so index 0 reads channel 1 and no selection (-1) reads channel
		/// 0. A null entry leaves the view untouched. An empty MeasurementDataList or any other
		/// exception is swallowed, so a failed read shows nothing rather than an error.
		/// </summary>
		private void IncludingReadingOfData(bool sel = false)
		{
			try
			{
				MainWindow.MainInstance.GetInfoData();
				int channel = cboCalibCh.SelectedIndex + 1;
				CalibrationArray calibrationData = MainWindow.MainInstance.GetCalibrationData();
				if (calibrationData[channel] != null)
				{
					_ = calibrationData[channel].CalibData.CalibType;
					// The colour mode of the first measurement record decides how every value
					// below is formatted.
					ColorMode colorMode = calibrationData[channel].MeasurementDataList[0].ColorModeId;
					// THREE_DIMENSION selects the RGB radio, FOUR_DIMENSION selects RGBW, and
					// every other stored type falls back to single-point.
					if (calibrationData[channel].CalibData.CalibType == Dradevio.CalibType.THREE_DIMENSION)
					{
						SetMeasurementType(rbtnRgb, CaliblationType.Rgb);
					}
					else if (calibrationData[channel].CalibData.CalibType == Dradevio.CalibType.FOUR_DIMENSION)
					{
						SetMeasurementType(rbtnRgbW, CaliblationType.Rgbw);
					}
					else
					{
						SetMeasurementType(rbtnOnePointCalib, CaliblationType.SinglePoint);
					}
					// The ID is set before DisplayInputData runs, so it still appears even if the
					// value read fails partway.
					txtIdforCalib.Text = calibrationData[channel].CalibData.Id;
					DisplayInputData(channel, colorMode);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Ls products always show the first display colour entry, whatever mode is passed.
		/// </summary>
		private void ChangeDisplayColorMode(ColorMode mode)
		{
			MainWindow.MainInstance.GetProductName();
			if (MainWindow.MainInstance.IsProductTypeLs())
			{
				cboDispColor.SelectedIndex = 0;
				return;
			}
			cboDispColor.SelectedIndex = (int)mode;
			// A WPF ComboBox raises SelectionChanged only when the index actually changes. When
			// the index already equals the mode, it is bounced through -1 and back so that the
			// change handlers still run.
			if (cboDispColor.SelectedIndex == (int)mode)
			{
				cboDispColor.SelectedIndex = -1;
				cboDispColor.SelectedIndex = (int)mode;
			}
		}

		/// <summary>
		/// Clears the boxes for the current calibration type, then fills red, green and blue, and
		/// white unless the RGB radio is checked. Channel 0 or below only clears. Each colour uses
		/// index 0 as luminance and indexes 1 and 2 as x and y, and a colour whose read reports
		/// failure has its boxes cleared instead.
		/// </summary>
		private void DisplayInputData(int ch, ColorMode colorMode)
		{
			try
			{
				ChangeDisplayColorMode(colorMode);
				bool flag = false;
				// Clearing first ensures that a colour whose read fails does not keep values from
				// the previously shown channel.
				ClearTextBox(caliblationType);
				if (0 < ch)
				{
					flag = GetColorSpaceValue(ch, CorrectionType.Red, out var before, out var after);
					if (flag)
					{
						SetRedBeforeLvxy(before[0], before[1], before[2], colorMode);
						SetRedAfterLvxy(after[0], after[1], after[2], colorMode);
					}
					else
					{
						ClearRedLvxy();
					}
					flag = GetColorSpaceValue(ch, CorrectionType.Green, out before, out after);
					if (flag)
					{
						SetGreenBeforeLvxy(before[0], before[1], before[2], colorMode);
						SetGreenAfterLvxy(after[0], after[1], after[2], colorMode);
					}
					else
					{
						ClearGreenLvxy();
					}
					flag = GetColorSpaceValue(ch, CorrectionType.Blue, out before, out after);
					if (flag)
					{
						SetBlueBeforeLvxy(before[0], before[1], before[2], colorMode);
						SetBlueAfterLvxy(after[0], after[1], after[2], colorMode);
					}
					else
					{
						ClearBlueLvxy();
					}
					// In RGB mode white is cleared and never read, so the stored white values do
					// not show up on the screen.
					if (rbtnRgb.IsChecked == true)
					{
						ClearWhiteLvxy();
						return;
					}
					flag = GetColorSpaceValue(ch, CorrectionType.White, out before, out after);
					if (flag)
					{
						SetWhiteBeforeLvxy(before[0], before[1], before[2], colorMode);
						SetWhiteAfterLvxy(after[0], after[1], after[2], colorMode);
					}
					else
					{
						ClearWhiteLvxy();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// SinglePoint clears only white, Rgb clears only red/green/blue, and Rgbw clears all four.
		/// The after boxes are then overwritten from the before boxes for every colour, so they end
		/// up matching the before side, including colours that were not cleared.
		/// </summary>
		private void ClearTextBox(CaliblationType ty)
		{
			if (ty == CaliblationType.SinglePoint || ty == CaliblationType.Rgbw)
			{
				whiteLv.Text = string.Empty;
				whiteX.Text = string.Empty;
				whiteY.Text = string.Empty;
			}
			if (ty == CaliblationType.Rgb || ty == CaliblationType.Rgbw)
			{
				redLv.Text = string.Empty;
				redX.Text = string.Empty;
				redY.Text = string.Empty;
				greenLv.Text = string.Empty;
				greenX.Text = string.Empty;
				greenY.Text = string.Empty;
				blueLv.Text = string.Empty;
				blueX.Text = string.Empty;
				blueY.Text = string.Empty;
			}
			CopyToAfterDataFromBeforeData();
		}

		/// <summary>
		/// Restores the default style on every box. The white x/y boxes are touched only for Cs
		/// products, matching the other white x/y handling in this view.
		/// </summary>
		private void ClearTextBoxMarker()
		{
			redLv.UpdateDefaultStyle();
			redX.UpdateDefaultStyle();
			redY.UpdateDefaultStyle();
			redLvaft.UpdateDefaultStyle();
			redXaft.UpdateDefaultStyle();
			redYaft.UpdateDefaultStyle();
			greenLv.UpdateDefaultStyle();
			greenX.UpdateDefaultStyle();
			greenY.UpdateDefaultStyle();
			greenLvaft.UpdateDefaultStyle();
			greenXaft.UpdateDefaultStyle();
			greenYaft.UpdateDefaultStyle();
			blueLv.UpdateDefaultStyle();
			blueX.UpdateDefaultStyle();
			blueY.UpdateDefaultStyle();
			blueLvaft.UpdateDefaultStyle();
			blueXaft.UpdateDefaultStyle();
			blueYaft.UpdateDefaultStyle();
			whiteLv.UpdateDefaultStyle();
			whiteLvaft.UpdateDefaultStyle();
			if (MainWindow.MainInstance.IsProductTypeCs())
			{
				whiteX.UpdateDefaultStyle();
				whiteY.UpdateDefaultStyle();
				whiteXaft.UpdateDefaultStyle();
				whiteYaft.UpdateDefaultStyle();
			}
		}

		/// <summary>
		/// Copies text as shown, with no parsing, so an empty before box makes the after box empty
		/// too.
		/// </summary>
		private void CopyToAfterDataFromBeforeData()
		{
			CopyWhiteMeasurementData();
			CopyRedMeasurementData();
			CopyGreenMeasurementData();
			CopyBlueMeasurementData();
		}

		/// <summary>
		/// Non-Cs products use only white luminance, so the white x/y after boxes are left as they
		/// are.
		/// </summary>
		private void CopyWhiteMeasurementData()
		{
			whiteLvaft.Text = whiteLv.Text;
			if (MainWindow.MainInstance.IsProductTypeCs())
			{
				whiteXaft.Text = whiteX.Text;
				whiteYaft.Text = whiteY.Text;
			}
		}

		private void CopyRedMeasurementData()
		{
			redLvaft.Text = redLv.Text;
			redXaft.Text = redX.Text;
			redYaft.Text = redY.Text;
		}

		private void CopyGreenMeasurementData()
		{
			greenLvaft.Text = greenLv.Text;
			greenXaft.Text = greenX.Text;
			greenYaft.Text = greenY.Text;
		}

		private void CopyBlueMeasurementData()
		{
			blueLvaft.Text = blueLv.Text;
			blueXaft.Text = blueX.Text;
			blueYaft.Text = blueY.Text;
		}

		/// <summary>
		/// The mode argument is not used by any of these setters; the formatting comes entirely
		/// from DisplayMeasurementValue.
		/// </summary>
		private void SetWhiteBeforeLvxy(double lv, double x, double y, ColorMode mode)
		{
			whiteLv.Text = DisplayMeasurementValue(lv);
			if (MainWindow.MainInstance.IsProductTypeCs())
			{
				whiteX.Text = DisplayMeasurementValue(x);
				whiteY.Text = DisplayMeasurementValue(y);
			}
		}

		private void SetRedBeforeLvxy(double lv, double x, double y, ColorMode mode)
		{
			redLv.Text = DisplayMeasurementValue(lv);
			redX.Text = DisplayMeasurementValue(x);
			redY.Text = DisplayMeasurementValue(y);
		}

		private void SetGreenBeforeLvxy(double lv, double x, double y, ColorMode mode)
		{
			greenLv.Text = DisplayMeasurementValue(lv);
			greenX.Text = DisplayMeasurementValue(x);
			greenY.Text = DisplayMeasurementValue(y);
		}

		private void SetBlueBeforeLvxy(double lv, double x, double y, ColorMode mode)
		{
			blueLv.Text = DisplayMeasurementValue(lv);
			blueX.Text = DisplayMeasurementValue(x);
			blueY.Text = DisplayMeasurementValue(y);
		}

		/// <summary>
		/// Same rule as the before side: white x and y are written only for Cs products.
		/// </summary>
		private void SetWhiteAfterLvxy(double lv, double x, double y, ColorMode mode)
		{
			whiteLvaft.Text = DisplayMeasurementValue(lv);
			if (MainWindow.MainInstance.IsProductTypeCs())
			{
				whiteXaft.Text = DisplayMeasurementValue(x);
				whiteYaft.Text = DisplayMeasurementValue(y);
			}
		}

		private void SetRedAfterLvxy(double lv, double x, double y, ColorMode mode)
		{
			redLvaft.Text = DisplayMeasurementValue(lv);
			redXaft.Text = DisplayMeasurementValue(x);
			redYaft.Text = DisplayMeasurementValue(y);
		}

		private void SetGreenAfterLvxy(double lv, double x, double y, ColorMode mode)
		{
			greenLvaft.Text = DisplayMeasurementValue(lv);
			greenXaft.Text = DisplayMeasurementValue(x);
			greenYaft.Text = DisplayMeasurementValue(y);
		}

		private void SetBlueAfterLvxy(double lv, double x, double y, ColorMode mode)
		{
			blueLvaft.Text = DisplayMeasurementValue(lv);
			blueXaft.Text = DisplayMeasurementValue(x);
			blueYaft.Text = DisplayMeasurementValue(y);
		}

		/// <summary>
		/// Reformats the text of the sender TextBox for the given colour space as an absolute value
		/// with normal zero suppression. It returns an empty string when there is no main window,
		/// when the text is empty, or when anything throws, for example non-numeric text or a
		/// sender that is not a TextBox. For example, "12.5" is parsed to 12.5 and then passed on
		/// as a string. Both the parse and the ToString use the current culture, so the round trip
		/// keeps the decimal separator consistent.
		/// </summary>
		private string GetConvertData(int colorSpace, object sender)
		{
			string empty = string.Empty;
			try
			{
				if (MainWindow.MainInstance != null)
				{
					DisplayItems displayItems = new DisplayItems(MainWindow.MainInstance.GetProductName());
					// The number of digits used for chromaticity comes from the current
					// measurement settings and is read again on every call.
					displayItems.ChromaticityFigger = MainWindow.MainInstance.GetInfoData().NumberOfFigures;
					DisplayStyle displayStyle = DisplayStyle.Absolute;
					string text = ((TextBox)sender).Text;
					if (!text.Equals(string.Empty))
					{
						double value = Convert.ToDouble(text);
						empty = displayItems.ConvertDisplayValueString(value.ToString(), colorSpace, displayStyle, ZeroSuppress.ValstrNormal, true);
					}
				}
			}
			catch (Exception)
			{
			}
			return empty;
		}

		/// <summary>
		/// Splits one colour's stored record into the measured values (MeasValue1 to 3, returned as
		/// before) and the target values (SettingValue1 to 3, returned as after), in the same Lv,
		/// x, y order that DisplayInputData expects. Both arrays are always length 3 and stay zero
		/// if the mode matches no case. There is no null check on the channel entry, so callers
		/// must first make sure it exists or catch the exception.
		/// </summary>
		private void ReadCalibrationData(CorrectionType mode, int ch, out double[] before, out double[] after)
		{
			CalibrationArray calibrationData = MainWindow.MainInstance.GetCalibrationData();
			before = new double[3];
			after = new double[3];
			switch (mode)
			{
				case CorrectionType.White:
					before[0] = calibrationData[ch].WhiteValue.MeasValue1;
					before[1] = calibrationData[ch].WhiteValue.MeasValue2;
					before[2] = calibrationData[ch].WhiteValue.MeasValue3;
					after[0] = calibrationData[ch].WhiteValue.SettingValue1;
					after[1] = calibrationData[ch].WhiteValue.SettingValue2;
					after[2] = calibrationData[ch].WhiteValue.SettingValue3;
					break;
				case CorrectionType.Red:
					before[0] = calibrationData[ch].RedValue.MeasValue1;
					before[1] = calibrationData[ch].RedValue.MeasValue2;
					before[2] = calibrationData[ch].RedValue.MeasValue3;
					after[0] = calibrationData[ch].RedValue.SettingValue1;
					after[1] = calibrationData[ch].RedValue.SettingValue2;
					after[2] = calibrationData[ch].RedValue.SettingValue3;
					break;
				case CorrectionType.Green:
					before[0] = calibrationData[ch].GreenValue.MeasValue1;
					before[1] = calibrationData[ch].GreenValue.MeasValue2;
					before[2] = calibrationData[ch].GreenValue.MeasValue3;
					after[0] = calibrationData[ch].GreenValue.SettingValue1;
					after[1] = calibrationData[ch].GreenValue.SettingValue2;
					after[2] = calibrationData[ch].GreenValue.SettingValue3;
					break;
				case CorrectionType.Blue:
					before[0] = calibrationData[ch].BlueValue.MeasValue1;
					before[1] = calibrationData[ch].BlueValue.MeasValue2;
					before[2] = calibrationData[ch].BlueValue.MeasValue3;
					after[0] = calibrationData[ch].BlueValue.SettingValue1;
					after[1] = calibrationData[ch].BlueValue.SettingValue2;
					after[2] = calibrationData[ch].BlueValue.SettingValue3;
					break;
			}
		}

		/// <summary>
		/// Sets up the view from the stored user-calibration channel. A positive channel selects
		/// combo index channel-1 for Cs or Ls products only. Zero or below resets to no channel,
		/// the first display colour and single-point calibration. Every exception is swallowed.
		/// </summary>
		private void LoadUserCalibrationValue()
		{
			try
			{
				MeasureSettingInfo infoData = MainWindow.MainInstance.GetInfoData();
				int userProofreadingCh = infoData.UserProofreadingCh;
				// Focus moves to the channel combo before any selection is changed.
				cboCalibCh.Focus();
				if (0 < userProofreadingCh)
				{
					MainWindow.MainInstance.GetProductName();
					if (MainWindow.MainInstance.IsProductTypeCs() || MainWindow.MainInstance.IsProductTypeLs())
					{
						// The selection has to be set before IsEnableTextBox, because
						// ReadOnlyAfterTextBox locks every box while the index is -1.
						cboCalibCh.SelectedIndex = userProofreadingCh - 1;
						IsEnableTextBox();
						CalibrationArray calibrationData = MainWindow.MainInstance.GetCalibrationData();
						if (calibrationData[userProofreadingCh] != null)
						{
							// Values are loaded only when the channel has a stored entry;
							// otherwise the boxes keep whatever state IsEnableTextBox left.
							SetDisplayValue(out var _);
						}
						if (MainWindow.MainInstance.IsProductTypeLs())
						{
							// Ls always uses display colour index 5, while other products take the
							// stored colour mode of the channel.
							cboDispColor.SelectedIndex = 5;
						}
						else
						{
							ColorMode channelColorMode = GetChannelColorMode(userProofreadingCh);
							cboDispColor.SelectedIndex = (int)channelColorMode;
						}
					}
				}
				else
				{
					cboCalibCh.SelectedIndex = -1;
					cboDispColor.SelectedIndex = 0;
					// The null check covers a call made before the radio button exists.
					if (rbtnOnePointCalib != null)
					{
						rbtnOnePointCalib.IsChecked = true;
					}
					IsEnableTextBox();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Sets every label and every before/after box back to the normal colour, and removes each
		/// one from the main window's edit markers. The markers are keyed by this view's name plus
		/// the label caption or box name. The calibration type marker uses the literal key
		/// "calibrationType", so that key must match wherever it is set.
		/// </summary>
		public void ClearLabelColor()
		{
			lblUserCalibCh.Foreground = MainWindow.MainInstance.GetNormalColor();
			lblColorSpace.Foreground = MainWindow.MainInstance.GetNormalColor();
			lblId.Foreground = MainWindow.MainInstance.GetNormalColor();
			TypeofCalibTag.Foreground = MainWindow.MainInstance.GetNormalColor();
			MainWindow.MainInstance.MarkingEditPoint(base.Name, Convert.ToString(lblUserCalibCh.Content), enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, Convert.ToString(lblColorSpace.Content), enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, Convert.ToString(lblId.Content), enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, "calibrationType", enable: false);
			whiteLv.Foreground = MainWindow.MainInstance.GetNormalColor();
			whiteX.Foreground = MainWindow.MainInstance.GetNormalColor();
			whiteY.Foreground = MainWindow.MainInstance.GetNormalColor();
			redLv.Foreground = MainWindow.MainInstance.GetNormalColor();
			redX.Foreground = MainWindow.MainInstance.GetNormalColor();
			redY.Foreground = MainWindow.MainInstance.GetNormalColor();
			greenLv.Foreground = MainWindow.MainInstance.GetNormalColor();
			greenX.Foreground = MainWindow.MainInstance.GetNormalColor();
			greenY.Foreground = MainWindow.MainInstance.GetNormalColor();
			blueLv.Foreground = MainWindow.MainInstance.GetNormalColor();
			blueX.Foreground = MainWindow.MainInstance.GetNormalColor();
			blueY.Foreground = MainWindow.MainInstance.GetNormalColor();
			MainWindow.MainInstance.MarkingEditPoint(base.Name, whiteLv.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, whiteX.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, whiteY.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, redLv.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, redX.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, redY.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, greenLv.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, greenX.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, greenY.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, blueLv.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, blueX.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, blueY.Name, enable: false);
			whiteLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			whiteXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			whiteYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			redLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			redXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			redYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			greenLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			greenXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			greenYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			blueLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			blueXaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			blueYaft.Foreground = MainWindow.MainInstance.GetNormalColor();
			MainWindow.MainInstance.MarkingEditPoint(base.Name, whiteLvaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, whiteXaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, whiteYaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, redLvaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, redXaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, redYaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, greenLvaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, greenXaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, greenYaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, blueLvaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, blueXaft.Name, enable: false);
			MainWindow.MainInstance.MarkingEditPoint(base.Name, blueYaft.Name, enable: false);
		}

		/// <summary>
		/// Enables the ID box and sets read-only states through ReadOnlyAfterTextBox. Ls products
		/// also hide the red/green/blue and x/y captions, since only luminance applies there. A
		/// product name equal to the dash string leaves caption visibility unchanged, and every
		/// other product shows the captions.
		/// </summary>
		private void IsEnableTextBox()
		{
			if (MainWindow.MainInstance != null)
			{
				txtIdforCalib.IsEnabled = true;
				string productName = MainWindow.MainInstance.GetProductName();
				if (MainWindow.MainInstance.IsProductTypeLs())
				{
					SetStringVisibility(Visibility.Hidden);
					// Both branches end up calling ReadOnlyAfterTextBox. The Lv branch only adds a
					// second, explicit enable of the ID box.
					if (GetColorSpaceNumber() == ColorMode.Lv)
					{
						ReadOnlyAfterTextBox();
						txtIdforCalib.IsEnabled = true;
					}
					else
					{
						ReadOnlyAfterTextBox();
					}
				}
				else if (productName.Equals("-------"))
				{
					ReadOnlyAfterTextBox();
				}
				else
				{
					SetStringVisibility(Visibility.Visible);
					ReadOnlyAfterTextBox();
				}
			}
		}

		/// <summary>
		/// First applies flg to all four measure buttons and their icons. Then the calibration type
		/// overrides this: Rgb greys out the white button, and SinglePoint greys out red, green and
		/// blue, so those stay disabled even when flg is true. Rgbw keeps all four.
		/// </summary>
		private void IsEnableButton(bool flg)
		{
			btnWhite.IsEnabled = flg;
			btnRed.IsEnabled = flg;
			btnGreen.IsEnabled = flg;
			btnBlue.IsEnabled = flg;
			if (flg)
			{
				MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(80, 180, 200));
				MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(80, 180, 200));
				MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(80, 180, 200));
				MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(80, 180, 200));
			}
			else
			{
				MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
				MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
				MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
				MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
			}
			if (caliblationType == CaliblationType.Rgb)
			{
				btnWhite.IsEnabled = false;
				MeasureIcon1.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
			}
			else if (caliblationType == CaliblationType.SinglePoint)
			{
				btnRed.IsEnabled = false;
				btnGreen.IsEnabled = false;
				btnBlue.IsEnabled = false;
				MeasureIcon2.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
				MeasureIcon3.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
				MeasureIcon4.Fill = new SolidColorBrush(Color.FromRgb(136, 136, 136));
			}
			// Execute follows flg only while a channel is selected. With no channel it is forced
			// off, along with the single measurement buttons.
			if (cboCalibCh.SelectedIndex != -1)
			{
				btnExecute.IsEnabled = flg;
			}
			else
			{
				btnExecute.IsEnabled = false;
				IsSingleEnableButton(flg: false);
			}
			// File read, cancel and file write follow flg directly, whatever channel or
			// calibration type is in place.
			btnFileRead.IsEnabled = flg;
			btnCancelforCalib.IsEnabled = flg;
			btnFileWrite.IsEnabled = flg;
		}

		/// <summary>
		/// Shows or hides the colour and x/y captions on both the before and after sides together.
		/// </summary>
		private void SetStringVisibility(Visibility visibility)
		{
			lblRed.Visibility = visibility;
			lblGreen.Visibility = visibility;
			lblBlue.Visibility = visibility;
			lblXforCalib.Visibility = visibility;
			lblYforCalib.Visibility = visibility;
			lblRedaft.Visibility = visibility;
			lblGreenaft.Visibility = visibility;
			lblBlueaft.Visibility = visibility;
			lblXaft.Visibility = visibility;
			lblYaft.Visibility = visibility;
		}

		private void AllReadOnlyBeforeTextBox()
		{
			whiteLv.IsReadOnly = true;
			whiteX.IsReadOnly = true;
			whiteY.IsReadOnly = true;
			redLv.IsReadOnly = true;
			redX.IsReadOnly = true;
			redY.IsReadOnly = true;
			greenLv.IsReadOnly = true;
			greenX.IsReadOnly = true;
			greenY.IsReadOnly = true;
			blueLv.IsReadOnly = true;
			blueX.IsReadOnly = true;
			blueY.IsReadOnly = true;
		}

		/// <summary>
		/// Despite its name, this sets the read-only state of both the before and after boxes for
		/// each colour. With no channel selected everything, including the ID, is locked. Ls leaves
		/// only the white luminance pair editable. Rgb unlocks red/green/blue, SinglePoint unlocks
		/// white, and any other type (Rgbw) unlocks all four.
		/// </summary>
		private void ReadOnlyAfterTextBox()
		{
			MainWindow.MainInstance.GetProductName();
			if (cboCalibCh.SelectedIndex == -1)
			{
				SetWhiteTextBoxReadOnly(flg: true);
				SetRedTextBoxReadOnly(flg: true);
				SetGreenTextBoxReadOnly(flg: true);
				SetBlueTextBoxReadOnly(flg: true);
				SetIdTextBoxReadOnly(flg: true);
				return;
			}
			SetIdTextBoxReadOnly(flg: false);
			// The white luminance pair is unlocked after the four lock calls, so the two boxes end
			// up editable with the enabled colours while the rest of white stays locked.
			if (MainWindow.MainInstance.IsProductTypeLs())
			{
				SetWhiteTextBoxReadOnly(flg: true);
				SetRedTextBoxReadOnly(flg: true);
				SetGreenTextBoxReadOnly(flg: true);
				SetBlueTextBoxReadOnly(flg: true);
				whiteLv.IsReadOnly = false;
				whiteLv.Foreground = MainWindow.MainInstance.GetNormalColor();
				whiteLv.Background = MainWindow.MainInstance.GetEnableColor();
				whiteLvaft.IsReadOnly = false;
				whiteLvaft.Foreground = MainWindow.MainInstance.GetNormalColor();
				whiteLvaft.Background = MainWindow.MainInstance.GetEnableColor();
			}
			else if (caliblationType == CaliblationType.Rgb)
			{
				SetWhiteTextBoxReadOnly(flg: true);
				SetRedTextBoxReadOnly(flg: false);
				SetGreenTextBoxReadOnly(flg: false);
				SetBlueTextBoxReadOnly(flg: false);
			}
			else if (caliblationType == CaliblationType.SinglePoint)
			{
				SetWhiteTextBoxReadOnly(flg: false);
				SetRedTextBoxReadOnly(flg: true);
				SetGreenTextBoxReadOnly(flg: true);
				SetBlueTextBoxReadOnly(flg: true);
			}
			else
			{
				SetWhiteTextBoxReadOnly(flg: false);
				SetRedTextBoxReadOnly(flg: false);
				SetGreenTextBoxReadOnly(flg: false);
				SetBlueTextBoxReadOnly(flg: false);
			}
		}

		/// <summary>
		/// Applies one read-only state to all four colour groups. Passing true also empties the red
		/// boxes, because SetRedTextBoxReadOnly clears them.
		/// </summary>
		private void AllDisableAfterTextBox(bool flg)
		{
			SetWhiteTextBoxReadOnly(flg);
			SetRedTextBoxReadOnly(flg);
			SetGreenTextBoxReadOnly(flg);
			SetBlueTextBoxReadOnly(flg);
		}

		/// <summary>
		/// Locking white only changes IsReadOnly and the background, so the existing white text is
		/// kept.
		/// </summary>
		private void SetWhiteTextBoxReadOnly(bool flg)
		{
			whiteLv.IsReadOnly = flg;
			whiteX.IsReadOnly = flg;
			whiteY.IsReadOnly = flg;
			whiteLvaft.IsReadOnly = flg;
			whiteXaft.IsReadOnly = flg;
			whiteYaft.IsReadOnly = flg;
			if (flg)
			{
				whiteLv.Background = MainWindow.MainInstance.GetReadOnlyColor();
				whiteX.Background = MainWindow.MainInstance.GetReadOnlyColor();
				whiteY.Background = MainWindow.MainInstance.GetReadOnlyColor();
				whiteLvaft.Background = MainWindow.MainInstance.GetReadOnlyColor();
				whiteXaft.Background = MainWindow.MainInstance.GetReadOnlyColor();
				whiteYaft.Background = MainWindow.MainInstance.GetReadOnlyColor();
			}
			else
			{
				whiteLv.Background = MainWindow.MainInstance.GetEnableColor();
				whiteX.Background = MainWindow.MainInstance.GetEnableColor();
				whiteY.Background = MainWindow.MainInstance.GetEnableColor();
				whiteLvaft.Background = MainWindow.MainInstance.GetEnableColor();
				whiteXaft.Background = MainWindow.MainInstance.GetEnableColor();
				whiteYaft.Background = MainWindow.MainInstance.GetEnableColor();
			}
		}

		/// <summary>
		/// Unlike white, locking red also empties all six red boxes. Switching to single-point
		/// therefore wipes any red values that were entered, and unlocking does not bring them
		/// back.
		/// </summary>
		private void SetRedTextBoxReadOnly(bool flg)
		{
			redLv.IsReadOnly = flg;
			redX.IsReadOnly = flg;
			redY.IsReadOnly = flg;
			redLvaft.IsReadOnly = flg;
			redXaft.IsReadOnly = flg;
			redYaft.IsReadOnly = flg;
			if (flg)
			{
				redLv.Background = MainWindow.MainInstance.GetReadOnlyColor();
				redX.Background = MainWindow.MainInstance.GetReadOnlyColor();
				redY.Background = MainWindow.MainInstance.GetReadOnlyColor();
				redLv.Text = string.Empty;
				redX.Text = string.Empty;
				redY.Text = string.Empty;
				redLvaft.Background = MainWindow.MainInstance.GetReadOnlyColor();
				redXaft.Background = MainWindow.MainInstance.GetReadOnlyColor();
				redYaft.Background = MainWindow.MainInstance.GetReadOnlyColor();
				redLvaft.Text = string.Empty;
				redXaft.Text = string.Empty;
				redYaft.Text = string.Empty;
			}
			else
			{
				redLv.Background = MainWindow.MainInstance.GetEnableColor();
				redX.Background = MainWindow.MainInstance.GetEnableColor();
				redY.Background = MainWindow.MainInstance.GetEnableColor();
				redLvaft.Background = MainWindow.MainInstance.GetEnableColor();
				redXaft.Background = MainWindow.MainInstance.GetEnableColor();
				redYaft.Background = MainWindow.MainInstance.GetEnableColor();
			}
		}
	}
}
