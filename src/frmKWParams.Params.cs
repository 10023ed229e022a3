/*
 * Moves parameter values between the form's controls and a parameter container, and finishes
 * background communication runs. When the worker completes, the handler switches on the run's
 * mode. Read modes push the received container into the controls. Apply and broadcast modes copy
 * the controls into the apply dialog's container and hand it the still-open connection. Whenever a
 * connection exists, it is closed after the switch, and the worker's container is released in
 * every case. The save methods write controls into a container with fixed integer scaling, the
 * load methods reverse that scaling and gather range errors into one message box, and
 * isChangedMonParam compares the controls with monParams using the same scaling.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;


// frmKWParams.Params.cs:
//		機能：ハンドヘルドパラメータ設定メインウィンドウ
//		作成日：2009/11/16
//		最終更新日：2010/5/11

namespace NorriDex
{
	public partial class frmKWParams : Form
	{
		//=================================================================
		// Back Ground Worker イベントハンドラ
		//=================================================================
		private void backgroundWorkerParam_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs	e)
		{
			// The status text comes from the worker's result string before anything else, so it is
			// shown even when no connection object was created and the mode switch below is
			// skipped.
			toolStripStatusLbComStat.Text = bgParams.strResult;
			toolStripProgressBarComm.Visible = false;

			enableControls(true);

			// Every case casts e.Result to bool, so the worker must leave a bool result for each
			// mode it runs; a null or non-bool result throws on the cast.
			if (bgParams.modbus != null)
			{
				switch((BackGroundParams.CommMode)bgParams.mode)
				{		
				// On success the received container goes through the one-argument overload, which
				// passes UNKNOWN as the kind, so every field is loaded, including the T ratios and
				// demand settings. The status text is set again at the end so it finishes as the
				// worker's result string.
				case BackGroundParams.CommMode.ReadMon:
					if ((bool)e.Result == true)
					{
						loadMonParam(bgParams.unitParams);
						updateTitle();
					}
					else
					{
						ReportErrorResp(bgParams.modbus);
					}
					btnApply.Focus();
					toolStripStatusLbComStat.Text = bgParams.strResult;
					break;
				
				// The dialog is not given the received container: its own unitParams is filled
				// from the current controls, and it also gets the unit range and the open
				// connection. On failure nothing is reported here, and the status keeps the result
				// string set at the top.
				case BackGroundParams.CommMode.ApplyMon:
					if ((bool)e.Result == true)
					{
						using (frmParamApply paramApply = new frmParamApply(appSettings, appStatus))
						{
							// saveMonParam writes into paramApply.unitParams, so the dialog's
							// constructor must already have created that container.
							saveMonParam(paramApply.unitParams);
							paramApply.unitMin	= bgParams.unitMin;
							paramApply.unitMax	= bgParams.unitMax;				
							paramApply.modbus	= bgParams.modbus;
							paramApply.modeApply = true;
							// 適用中情報表示ダイアログ
							paramApply.ShowDialog(this);
						}
						toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
					}
					btnApply.Focus();
					break;

				// A broadcast opens the dialog only when it succeeded and the verify box is
				// checked. The dialog gets the connection but no unit range, and modeApply is left
				// at the dialog's own default.
				case BackGroundParams.CommMode.BroadcastMon:
					// Verify実施オプションが有効な時のみ、パラメータ適用中情報表示ダイアログを表示させ、検証を行う
					if ((bool)e.Result == true && cbVerifyAfterBuroadcast.Checked)
					{
						using (frmParamApply paramApply = new frmParamApply(appSettings, appStatus))
						{
                            // 設定を保存
						    saveMonParam(paramApply.unitParams);
							paramApply.modbus = bgParams.modbus;
							paramApply.ShowDialog(this);
                            
						}
						toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
					}
					btnApply.Focus();
					break;

				// ReadClock and SyncSetClock below handle their results the same way, loading only
				// the clock fields. They differ only in which button receives focus afterwards.
				case BackGroundParams.CommMode.ReadClock:
					if ((bool)e.Result == true)
					{
						loadClockParam(bgParams.unitParams);
						updateTitle();
					}
					else
					{
						ReportErrorResp(bgParams.modbus);
					}
					btnRead.Focus();
					toolStripStatusLbComStat.Text = bgParams.strResult;
					break;

				case BackGroundParams.CommMode.SyncSetClock:
					if ((bool)e.Result == true)
					{
						loadClockParam(bgParams.unitParams);
						updateTitle();
					}
					else
					{
						ReportErrorResp(bgParams.modbus);
					}
					btnApply.Focus();
					toolStripStatusLbComStat.Text = bgParams.strResult;
					break;

				// Same sequence as ApplyMon, but the clock fields are saved and modeClock is set
				// as well as modeApply.
				case BackGroundParams.CommMode.ApplyClock:
					if ((bool)e.Result == true)
					{
						using (frmParamApply paramApply = new frmParamApply(appSettings, appStatus))
						{
							saveClockParam(paramApply.unitParams);
							paramApply.unitMin	= bgParams.unitMin;
							paramApply.unitMax	= bgParams.unitMax;				
							paramApply.modbus	= bgParams.modbus;
							paramApply.modeApply = true;
							paramApply.modeClock = true;
							// 適用中情報表示ダイアログ
							paramApply.ShowDialog(this);
						}
						toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
					}
					btnApply.Focus();
					break;

				// Same sequence as BroadcastMon, with the clock fields saved and modeClock set.
				case BackGroundParams.CommMode.BroadcastClock:
					// Verify実施オプションが有効な時のみ、パラメータ適用中情報表示ダイアログを表示させ、検証を行う
					if ((bool)e.Result == true && cbVerifyAfterBuroadcast.Checked)
					{
                        using (frmParamApply paramApply = new frmParamApply(appSettings, appStatus))
                        {
                            // 設定を保存
                            saveClockParam(paramApply.unitParams);
                            paramApply.modbus = bgParams.modbus;
                            paramApply.modeClock = true;
                            paramApply.ShowDialog(this);

                        }
                        toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
					}
					btnApply.Focus();
					break;

				// ReadManual, WriteManual and ReadIndividual all reload the manual item rows from
				// the received container.
				case BackGroundParams.CommMode.ReadManual:
					if ((bool)e.Result == true)
					{
						loadManualParam(bgParams.unitParams);
						updateTitle();
					}
					else
					{
						ReportErrorResp(bgParams.modbus);
					}
					btnItem1Read.Focus();
					toolStripStatusLbComStat.Text = bgParams.strResult;
					break;

				case BackGroundParams.CommMode.WriteManual:
					if ((bool)e.Result == true)
					{
						loadManualParam(bgParams.unitParams);
						updateTitle();
					}
					else
					{
						ReportErrorResp(bgParams.modbus);
					}
					btnItem1Write.Focus();
					toolStripStatusLbComStat.Text = bgParams.strResult;
					break;

				// Same sequence as ApplyMon, with the manual item rows saved and modeManual set.
				case BackGroundParams.CommMode.ApplyManual:
					if ((bool)e.Result == true)
					{
						using (frmParamApply paramApply = new frmParamApply(appSettings, appStatus))
						{
							saveManualParam(paramApply.unitParams);
							paramApply.unitMin	= bgParams.unitMin;
							paramApply.unitMax	= bgParams.unitMax;				
							paramApply.modbus	= bgParams.modbus;
							paramApply.modeApply = true;
							paramApply.modeManual = true;
							// 適用中情報表示ダイアログ
							paramApply.ShowDialog(this);
						}
						toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
					}
					btnApply.Focus();
					break;

				case BackGroundParams.CommMode.BroadcastManual:
					// Verify実施オプションが有効な時のみ、パラメータ適用中情報表示ダイアログを表示させ、検証を行う
					if ((bool)e.Result == true && cbVerifyAfterBuroadcast.Checked)
					{
                        using (frmParamApply paramApply = new frmParamApply(appSettings, appStatus))
                        {
                            // 設定を保存
                            saveManualParam(paramApply.unitParams);
                            paramApply.modbus = bgParams.modbus;
                            paramApply.modeManual = true;
                            paramApply.ShowDialog(this);

                        }
                        toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
					}
					btnApply.Focus();
					break;

				case BackGroundParams.CommMode.ReadIndividual:
					if ((bool)e.Result == true)
					{
						loadManualParam(bgParams.unitParams);
						updateTitle();
					}
					else
					{
						ReportErrorResp(bgParams.modbus);
					}
					btnItem1Read.Focus();
					toolStripStatusLbComStat.Text = bgParams.strResult;
					break;

				// Any other mode loads the monitor fields using the device kind read from the
				// container itself. A KW9M_STANDARD device therefore leaves the T-ratio and demand
				// controls unchanged.
				default:
					if ((bool)e.Result == true)
					{
						KWMParamsContainer readParams = bgParams.unitParams;
						loadMonParam(readParams, readParams.KWM.KW_type);
						updateTitle();
					}
					else
					{
						ReportErrorResp(bgParams.modbus);
					}
					btnRead.Focus();
					toolStripStatusLbComStat.Text = bgParams.strResult;
					break;
				}
		
				// ShowDialog is modal, so any dialog that shared this connection has already
				// returned. The field is set to null so a later completion cannot reuse a disposed
				// object.
				bgParams.modbus.Close();
				bgParams.modbus.Dispose();
				bgParams.modbus = null;
			}

			// Runs whether or not a connection existed. The container is disposed only if its type
			// implements IDisposable, and the field is cleared either way.
			if (bgParams.unitParams != null)
			{
				IDisposable disposableParams = bgParams.unitParams as IDisposable;
				if (disposableParams != null)
				{
					disposableParams.Dispose();
				}
				bgParams.unitParams = null;
			}
		}

		//=================================================================
		// GUI-Param相互関係変換関数
		//=================================================================

		// 画面の値をパラメータにコピー
		private KW9MParams.PhaseWireSystem getCheckedPhaseWire()
		{
			// The radio buttons are tested in order. If none is checked, the result falls back to
			// PWS_1P2W.
			KW9MParams.PhaseWireSystem pp;

			if (rb1P2W.Checked)
			{
				pp = KW9MParams.PhaseWireSystem.PWS_1P2W;
			}
			else if (rb1P3W.Checked)
			{
				pp = KW9MParams.PhaseWireSystem.PWS_1P3W;
			}
			else if (rb3P3W.Checked)
			{
				pp = KW9MParams.PhaseWireSystem.PWS_3P3W;
			}
			else 
			{
				if (rb3P4W.Checked)
				{
					pp =  KW9MParams.PhaseWireSystem.PWS_3P4W;
				}
				else
				{
					pp = KW9MParams.PhaseWireSystem.PWS_1P2W;
				}
			}
			return pp;
		}

		private int getCheckedCtType( )
		{
			int	ctType;

			// Any state other than the 1 A button being checked yields 5, including the case where
			// neither button is checked.
			if (rbCT_1A.Checked)
			{
				ctType = 1;
			}
			else
			{
				ctType = 5;
			}
			return ctType;

		}

		/// <summary>
		/// Copies the controls into argParams.KW9M. Fractional controls are stored as scaled
		/// integers: VT ratio and conversion ratios in hundredths, temperature correction in tenths
		/// as a signed short, pulse rate in thousandths. The (int) cast truncates toward zero. For
		/// example, a VT ratio of 1.255 gives 125.5 and is stored as 125, and a temperature
		/// correction of -1.5 is stored as -15.
		/// </summary>
		private void saveMonParam(KWMParamsContainer argParams)
		{
			argParams.KW9M.PhaseWire = getCheckedPhaseWire();
			argParams.KW9M.CT_Type = (ushort)getCheckedCtType();

			argParams.KW9M.ResponseTime				= (ushort)(int)numResponseTime.Value;
			argParams.KW9M.PrimarySideCurrent		= (ushort)(int)numPrimaryCur5A.Value;
			argParams.KW9M.VT_Ratio					= (ushort)(int)(numVtRatio.Value * 100);
			argParams.KW9M.TempCorrection			= (short)(int)(numTempCorrection.Value * 10);
			argParams.KW9M.AutoOff					= (ushort)(int)numAutoOff.Value;
			argParams.KW9M.ConvesionRatio_MinusP	= (ushort)(int)(numConversionRateMinus.Value * 100);
			argParams.KW9M.ConvesionRatio_PlusP		= (ushort)(int)(numConversionRatePlus.Value * 100);
			// The T-ratio control arrays are used from index 1 while the parameter arrays start at
			// 0, so control [1] maps to element [0], and so on up to control [4] and element [3].
			argParams.KW9M.ConvesionRatio_MinusT[0]	= (ushort)(int)(numConversionRateMinusT[1].Value * 100);
			argParams.KW9M.ConvesionRatio_MinusT[1]	= (ushort)(int)(numConversionRateMinusT[2].Value * 100);
			argParams.KW9M.ConvesionRatio_MinusT[2]	= (ushort)(int)(numConversionRateMinusT[3].Value * 100);
			argParams.KW9M.ConvesionRatio_MinusT[3]	= (ushort)(int)(numConversionRateMinusT[4].Value * 100);
			argParams.KW9M.ConvesionRatio_PlusT[0]	= (ushort)(int)(numConversionRatePlusT[1].Value * 100);
			argParams.KW9M.ConvesionRatio_PlusT[1]	= (ushort)(int)(numConversionRatePlusT[2].Value * 100);
			argParams.KW9M.ConvesionRatio_PlusT[2]	= (ushort)(int)(numConversionRatePlusT[3].Value * 100);
			argParams.KW9M.ConvesionRatio_PlusT[3]	= (ushort)(int)(numConversionRatePlusT[4].Value * 100);
			argParams.KW9M.AutoDisplayStart			= (ushort)(int)numAutoDispStart.Value;
			argParams.KW9M.DisplayCycle				= (ushort)(int)numDisplayCycle.Value;
			argParams.KW9M.Luminance				= (ushort)(int)numLuminance.Value;
			argParams.KW9M.demnd_Type				= getSelectedDemandType();
			argParams.KW9M.demand_30Method			= getSelectedDem30Method();
			argParams.KW9M.demand_30Input			= getSelectedDem30Input();
			argParams.KW9M.demand_30PlsUnit			= getSelectedDem30PlsUnit();
			argParams.KW9M.demand_30PlsFact			= getSelectedDem30PlsFact();
			argParams.KW9M.demand_Interval1			= (ushort)(int)numDemandInt1.Value;
			argParams.KW9M.demand_Interval2			= (ushort)(int)numDemandInt2.Value;
			argParams.KW9M.demand_IntervalCur		= (ushort)(int)numCurDemandInt.Value;
			// The pulse rate is scaled by 1000 through int into uint. For example, 2.5 is stored
			// as 2500.
			argParams.KW9M.demand_30PlsRate			= (uint)(int)(numDem30PlsRate.Value * 1000);
			argParams.KW9M.comSetting.BaudRate		= getSelectedComSpeed();
			argParams.KW9M.comSetting.Parity		= getSelectedComFormat();
			argParams.KW9M.comSetting.StopBits		= getSelectedComStopbit();
		}

		/// <summary>
		/// Each manual item is read from the parallel control arrays at the same index, for
		/// KWMParams.NumOfManItems items.
		/// </summary>
		private void saveManualParam(KWMParamsContainer argParams)
		{
			for (int item = 0; item < KWMParams.NumOfManItems; item++)
			{
					argParams.KW9M.ManParams[item].DT_name = comboDTWelknown[item].Text;
					argParams.KW9M.ManParams[item].setDtTypeIndex( cbDTtype[item].SelectedIndex);
					// The Text is checked rather than Value because a blanked box still holds
					// Value 0. An empty box stores the blank sentinel, so it stays distinct from a
					// real 0.
					if (numDTaddr[item].Text == "")
					{
						argParams.KW9M.ManParams[item].DT_Addr = KWManualParam.DT_BlankAddr;
					}
					else
					{
						argParams.KW9M.ManParams[item].DT_Addr = (int)numDTaddr[item].Value;
					}
					if (numDTvalue[item].Text == "")
					{
						argParams.KW9M.ManParams[item].DT_Value = KWManualParam.DT_BlankValue;
					}
					else
					{
						argParams.KW9M.ManParams[item].DT_Value = (long)numDTvalue[item].Value;
					}
					argParams.KW9M.ManParams[item].DT_valid = chkDTNo[item].Checked;
		
			}
		}

		//---------------------------------------------------------------------
		//    getCheckedPhaseWire               : 送電方式のチェック値を返す
		//    getCheckedCtType                  : 検出器入カ側定格電流のチェック値を返す
		//    saveMonParam                      : GUIの値をパラメータ KW9M にコピーする
		//    saveManualParam                   : GUIの値をパラメータ KW9M.ManParams[n] にコピーする
		//---------------------------------------------------------------------
		private void loadMonParam(KWMParamsContainer argParams, KWMParams.KW_Types kwTypes)
		{
			// Each rejected value adds one CRLF-prefixed line to strMessage. A control whose value
			// is rejected keeps whatever it showed before.
			string	strMessage	= "";


			decimal	decValue	= (decimal)argParams.KW9M.ResponseTime;
			strMessage += loadNumParam(numResponseTime, decValue, gbResponseTime);

			// A phase-wire value outside the four known cases leaves the radio buttons unchanged.
			// The message reports a range from 0 to the numeric value of PWS_3P4W.
			switch (argParams.KW9M.PhaseWire)
			{
			case KW9MParams.PhaseWireSystem.PWS_1P2W:
				rb1P2W.Checked = true;
				break;
			case KW9MParams.PhaseWireSystem.PWS_1P3W:
				rb1P3W.Checked = true;
				break;
			case KW9MParams.PhaseWireSystem.PWS_3P3W:
				rb3P3W.Checked = true;
				break;
			case KW9MParams.PhaseWireSystem.PWS_3P4W:
				rb3P4W.Checked = true;
				break;
			default:
				int minimumVal	= 0;
				int maximumVal	= (int)KW9MParams.PhaseWireSystem.PWS_3P4W;
				int receivedVal = (int)argParams.KW9M.PhaseWire;
				strMessage += "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_VALUE", gbPhaseWire.Text, minimumVal.ToString(), maximumVal.ToString(), receivedVal.ToString("0"));
				break;
			}

			// Only 1 and 5 are accepted. Any other CT type leaves both buttons as they were and is
			// reported as an invalid selection.
			if (argParams.KW9M.CT_Type == 1)
			{
				rbCT_1A.Checked = true;
			}
			else if (argParams.KW9M.CT_Type == 5)
			{
				rbCT_5A.Checked = true;
			}
			else
			{
				string receivedVal = argParams.KW9M.CT_Type.ToString("0");
				strMessage += "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbCtType.Text, "1, 5", receivedVal);
			}



			decValue	= (decimal)argParams.KW9M.PrimarySideCurrent;
			strMessage += loadNumParam(numPrimaryCur5A, decValue, gbPrimaryCur5A);

			// Stored integers are divided back by their scale factor. For example, VT_Ratio 125
			// becomes 1.25, and TempCorrection -15 becomes -1.5.
			decValue	= (decimal)argParams.KW9M.VT_Ratio / 100;
			strMessage += loadNumParam(numVtRatio, decValue, gbVtRatio);

			decValue	= (decimal)argParams.KW9M.TempCorrection / 10;
			strMessage += loadNumParam(numTempCorrection, decValue, gbTempCorrection);

			decValue	= (decimal)argParams.KW9M.AutoOff;
			strMessage += loadNumParam(numAutoOff, decValue, gbAutoOff);

			decValue	= (decimal)argParams.KW9M.ConvesionRatio_MinusP / 100;
			strMessage += loadNumParam(numConversionRateMinus, decValue, gbConversionRateMinus);

			decValue	= (decimal)argParams.KW9M.ConvesionRatio_PlusP / 100;
			strMessage += loadNumParam(numConversionRatePlus, decValue, gbConversionRatePlus);

			decValue	= (decimal)argParams.KW9M.AutoDisplayStart;
			strMessage += loadNumParam(numAutoDispStart, decValue, gbAutoDispStart);

			decValue	= (decimal)argParams.KW9M.DisplayCycle;
			strMessage += loadNumParam(numDisplayCycle, decValue, gbDisplayCycle);

			decValue	= (decimal)argParams.KW9M.Luminance;
			strMessage += loadNumParam(numLuminance, decValue, gbLuminance);										

			// The T ratios and demand settings are loaded only when the kind is not KW9M_STANDARD.
			// Otherwise those controls keep their earlier values. The communication settings after
			// this block are loaded for every kind.
			if (kwTypes != KWMParams.KW_Types.KW9M_STANDARD)
			{
				decValue	= (decimal)argParams.KW9M.ConvesionRatio_MinusT[0] / 100;
				strMessage += loadNumParam(numConversionRateMinusT[1], decValue, gbConversionRateMinusT1);

			    decValue	= (decimal)argParams.KW9M.ConvesionRatio_MinusT[1] / 100;
				strMessage += loadNumParam(numConversionRateMinusT[2], decValue, gbConversionRateMinusT2);

				decValue	= (decimal)argParams.KW9M.ConvesionRatio_MinusT[2] / 100;
				strMessage += loadNumParam(numConversionRateMinusT[3], decValue, gbConversionRateMinusT3);

				decValue	= (decimal)argParams.KW9M.ConvesionRatio_MinusT[3] / 100;
				strMessage += loadNumParam(numConversionRateMinusT[4], decValue, gbConversionRateMinusT4);

				decValue	= (decimal)argParams.KW9M.ConvesionRatio_PlusT[0] / 100;
				strMessage += loadNumParam(numConversionRatePlusT[1], decValue, gbConversionRatePlusT1);

				decValue	= (decimal)argParams.KW9M.ConvesionRatio_PlusT[1] / 100;
				strMessage += loadNumParam(numConversionRatePlusT[2], decValue, gbConversionRatePlusT2);

				decValue	= (decimal)argParams.KW9M.ConvesionRatio_PlusT[2] / 100;
				strMessage += loadNumParam(numConversionRatePlusT[3], decValue, gbConversionRatePlusT3);

				decValue	= (decimal)argParams.KW9M.ConvesionRatio_PlusT[3] / 100;
				strMessage += loadNumParam(numConversionRatePlusT[4], decValue, gbConversionRatePlusT4);

				// The setSelected helpers return strings that are appended to the message the same
				// way as loadNumParam's results.
				strMessage += setSelectedDemandType(argParams.KW9M.demnd_Type);
				strMessage += setSelectedDem30Method(argParams.KW9M.demand_30Method);
				strMessage += setSelectedDem30Input(argParams.KW9M.demand_30Input);
				strMessage += setSelectedDem30PlsUnit(argParams.KW9M.demand_30PlsUnit);
				strMessage += setSelectedDem30PlsFact(argParams.KW9M.demand_30PlsFact);

				decValue	= (decimal)argParams.KW9M.demand_IntervalCur;
				strMessage += loadNumParam(numCurDemandInt, decValue, gbCurDemandInt);

				decValue	= (decimal)argParams.KW9M.demand_Interval1;
				strMessage += loadNumParam(numDemandInt1, decValue, gbDemandInt1);

				decValue	= (decimal)argParams.KW9M.demand_Interval2;
				strMessage += loadNumParam(numDemandInt2, decValue, gbDemandInt2); 

				decValue	= (decimal)argParams.KW9M.demand_30PlsRate / 1000;
				strMessage += loadNumParam(numDem30PlsRate, decValue, gbDemand30PlsRate);
			}
			strMessage += setSelectedComSpeed(argParams.KW9M.comSetting.BaudRate);
			strMessage += setSelectedComFormat(argParams.KW9M.comSetting.Parity);
			strMessage += setSelectedComStopbit(argParams.KW9M.comSetting.StopBits);

			// All problems found are shown together in a single message box, and only if at least
			// one was found.
			if (strMessage != "")
			{
				AppResource.ErrorMsgBox("STR_RCV_INCORRECT_PARAMS", strMessage);
			}
		}

		private void loadMonParam(KWMParamsContainer argParams)
		{
			// UNKNOWN is not KW9M_STANDARD, so this overload loads every monitor field.
			loadMonParam(argParams, KWMParams.KW_Types.UNKNOWN);
		}
		
		private void loadManualParam(KWMParamsContainer argParams)
		{
			// Only the first item whose load throws is reported, numbered from 1. Later failures
			// are skipped silently.
			bool mesgIndexShown = false;

			// The flag is raised while the controls are filled so change handlers that test it can
			// ignore these programmatic updates. Each item's exception is caught inside the loop,
			// so the flag is always cleared afterwards.
			bManual_IgnoreChangeEvent = true;

			for (int item = 0; item < KWMParams.NumOfManItems; item++)
			{
				try
				{
					setManItemBackColor(item, Color.Empty);
					comboDTWelknown[item].Text = argParams.KW9M.ManParams[item].DT_name;
					cbDTtype[item].SelectedIndex = argParams.KW9M.ManParams[item].getDtTypeIndex();
					// A blank sentinel, or an address at or above the control's Maximum, is shown
					// as an empty box. Value is set to 0 first and then Text is cleared, which is
					// the state saveManualParam reads as blank.
					if (argParams.KW9M.ManParams[item].DT_Addr == KWManualParam.DT_BlankAddr)
					{
						numDTaddr[item].Value = 0;
						numDTaddr[item].Text = "";
					}
					else if (numDTaddr[item].Maximum<=(decimal)argParams.KW9M.ManParams[item].DT_Addr)
					{
						numDTaddr[item].Value = 0;
						numDTaddr[item].Text = "";					
					}
					else
					{
						numDTaddr[item].Value = (decimal)argParams.KW9M.ManParams[item].DT_Addr;
						// If the box was blank with Value 0, setting Value to 0 changes nothing
						// and the box would stay empty. Writing "0" explicitly makes a real zero
						// visible.
						if (argParams.KW9M.ManParams[item].DT_Addr == 0)
						{
							numDTaddr[item].Text = "0";
						}
					}
			
					if (argParams.KW9M.ManParams[item].DT_Value == KWManualParam.DT_BlankValue)
					{
						numDTvalue[item].Value = 0;
						numDTvalue[item].Text = "";
					}
					else
					{
						// NumericUpDown.Value throws when the number is outside the control's
						// range. The catch below handles that, and the item's remaining controls
						// keep what was already written.
						numDTvalue[item].Value = (decimal)argParams.KW9M.ManParams[item].DT_Value;
						if (argParams.KW9M.ManParams[item].DT_Value == 0)
						{
							numDTvalue[item].Text = "0";
						}
					}
					chkDTNo[item].Checked = argParams.KW9M.ManParams[item].DT_valid;

					OnUpdateRegHelp( item);
				}
				catch(Exception)
				{
					if (!mesgIndexShown)
					{
						string messageText = (item + 1).ToString("0");
						AppResource.ErrorMsgBox("STR_RCV_INCORRECT_PARAMS", messageText);
						mesgIndexShown = true;
					}
				}

			}
			bManual_IgnoreChangeEvent = false;
			// Called once, after the flag is cleared, so the whole batch of updates is processed
			// together.
			ParamsValueChanged();
		}

		//---------------------------------------------------------------------
		// Utility
		//---------------------------------------------------------------------

		// パラメータ受信値の代入（コントロールの表示更新もする）
		
		private string loadNumParam(NumericUpDown numControl, decimal decValue, GroupBox grpBox)
		{
			// Accepts a value only when it lies strictly between Minimum and Maximum, so the
			// limits themselves are rejected. For example, on a 0 to 100 control with increment 1,
			// the value 100 fails and the message reports 1 to 99. Text is written before Value,
			// and an exception from either also counts as an error.
			string errorMessage = "";
			bool   error = false;

			try
			{
				// 最小値・最大値を超えていなければ代入
				if ((numControl.Minimum < decValue) && (decValue < numControl.Maximum))
				{
					numControl.Text = decValue.ToString();
					numControl.Value = decValue;
				}
				// コントロールにおける最小値・最大値を超えていたらエラー
				else
				{
					error = true;
				}
			}
			catch (Exception)
			{
				error = true;
			}

			// エラーメッセージ作成
			if (error)
			{
				// A CultureInfo created by name gives a writable NumberFormat. Its decimal digits
				// are set to the control's DecimalPlaces and the group separator is removed, so
				// "N" prints 1234.5 as 1234.50 on a two-place control.
				System.Globalization.NumberFormatInfo numberInfo = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name).NumberFormat;

				numberInfo.NumberDecimalDigits = numControl.DecimalPlaces;
				numberInfo.NumberGroupSeparator = "";
				// The reported range is narrowed by one increment on each side to match the strict
				// comparison above.
				decimal minVal = numControl.Minimum + numControl.Increment;
				decimal maxVal = numControl.Maximum - numControl.Increment; 

				errorMessage = "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_VALUE", grpBox.Text, minVal.ToString("N", numberInfo), maxVal.ToString("N", numberInfo), decValue.ToString("N", numberInfo));
			}

			return errorMessage;
		}

		//---------------------------------------------------------------------
		// パラメータの変更を検知する関数
		//---------------------------------------------------------------------
		private bool isChangedMonParam()
		{
			// コンボボックスselectのチェック
			if (monParams.KW9M.PhaseWire != getCheckedPhaseWire()) return true;
			// Returns true at the first difference it finds. Scalar fields divide the stored value
			// back to the control's scale, while the T ratios and pulse rate truncate the control
			// value times 100 or 1000 to int, the same way saveMonParam stores them. The manual
			// items are checked last.
			if (monParams.KW9M.CT_Type != getCheckedCtType()) return true;

				// 数値パラメータのチェック
			if (numResponseTime.Value != (decimal)monParams.KW9M.ResponseTime) return true;
			if (numPrimaryCur5A.Value != (decimal)monParams.KW9M.PrimarySideCurrent) return true;
			if (numVtRatio.Value != (decimal)monParams.KW9M.VT_Ratio / 100) return true;
			if (numTempCorrection.Value != (decimal)monParams.KW9M.TempCorrection / 10) return true;
			if (numAutoOff.Value != (decimal)monParams.KW9M.AutoOff) return true;
			if (numConversionRateMinus.Value != (decimal)monParams.KW9M.ConvesionRatio_MinusP / 100) return true;
			if (numConversionRatePlus.Value != (decimal)monParams.KW9M.ConvesionRatio_PlusP / 100) return true;
			if (numAutoDispStart.Value != (decimal)monParams.KW9M.AutoDisplayStart) return true;
			if (numDisplayCycle.Value != (decimal)monParams.KW9M.DisplayCycle) return true;
			if (numLuminance.Value != (decimal)monParams.KW9M.Luminance) return true;
			// The control index is one higher than the parameter index here as well.
			if (monParams.KW9M.ConvesionRatio_MinusT[0] != (int)(numConversionRateMinusT[1].Value * 100)) return true;
			if (monParams.KW9M.ConvesionRatio_MinusT[1] != (int)(numConversionRateMinusT[2].Value * 100)) return true;
			if (monParams.KW9M.ConvesionRatio_MinusT[2] != (int)(numConversionRateMinusT[3].Value * 100)) return true;
			if (monParams.KW9M.ConvesionRatio_MinusT[3] != (int)(numConversionRateMinusT[4].Value * 100)) return true;
			if (monParams.KW9M.ConvesionRatio_PlusT[0] != (int)(numConversionRatePlusT[1].Value * 100)) return true;
			if (monParams.KW9M.ConvesionRatio_PlusT[1] != (int)(numConversionRatePlusT[2].Value * 100)) return true;
			if (monParams.KW9M.ConvesionRatio_PlusT[2] != (int)(numConversionRatePlusT[3].Value * 100)) return true;
			if (monParams.KW9M.ConvesionRatio_PlusT[3] != (int)(numConversionRatePlusT[4].Value * 100)) return true;
			if (monParams.KW9M.demnd_Type != getSelectedDemandType()) return true;
			if (monParams.KW9M.demand_30Method != getSelectedDem30Method()) return true;
			if (monParams.KW9M.demand_30Input != getSelectedDem30Input()) return true;
			if (monParams.KW9M.demand_30PlsUnit != getSelectedDem30PlsUnit()) return true;
			if (monParams.KW9M.demand_30PlsFact != getSelectedDem30PlsFact()) return true;
			if (monParams.KW9M.demand_Interval1 != (int)numDemandInt1.Value) return true;
			if (monParams.KW9M.demand_Interval2 != (int)numDemandInt2.Value) return true;
			if (monParams.KW9M.demand_IntervalCur != (int)numCurDemandInt.Value) return true;
			if ((int)monParams.KW9M.demand_30PlsRate != (int)(numDem30PlsRate.Value * 1000)) return true;
			if (monParams.KW9M.comSetting.BaudRate != getSelectedComSpeed()) return true;
			if (monParams.KW9M.comSetting.Parity != getSelectedComFormat()) return true;
			if (monParams.KW9M.comSetting.StopBits != getSelectedComStopbit()) return true;

			// Returns false only if no monitor field and no manual item differs.
			if (isChangedManualParam()) return true;
			return false;
		}

		//---------------------------------------------------------------------
		// 新規作成
		//---------------------------------------------------------------------
		private void NewParamFile()
		{
			// If saveConfirm returns false, nothing changes. Otherwise the container is reset and
			// all three groups are reloaded from it, so the screen shows the initial values.
			if (saveConfirm())
			{
				monParams.Init();
				loadMonParam(monParams);
				loadClockParam(monParams);
				loadManualParam(monParams);
				updateTitle();
				toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
			}
		}

		private void NewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NewParamFile();
		}
		private void NewToolStripButton_Click(object sender, EventArgs e)
		{
			NewParamFile();
		}

		//---------------------------------------------------------------------
		// ファイルを開く
		//---------------------------------------------------------------------
		void openParamFile()
		{
			openFileDialog1.FileName = "";		// ファイル名の履歴を残さない

			openFileDialog1.Filter = AppResource.GetString("STR_FILTER_PARAM_FILE");
			// The && operator makes saveConfirm run only after a file has been chosen. Cancelling
			// either step leaves monParams untouched.
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK && saveConfirm())
			{
				// If the load fails, the controls keep their current values. The status text is
				// reset to ready in every case.
				if (monParams.Load(openFileDialog1.FileName))
				{
					loadMonParam(monParams);
					loadClockParam(monParams);
					loadManualParam(monParams);
					// ファイルから読み込んだ時は保存済
					monParams.Modified = false;
					updateTitle();
				}
			}
			toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
		}

		private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			openParamFile();
		}

		private void OpenToolStripButton_Click(object sender, EventArgs e)
		{
			openParamFile();
		}

		//---------------------------------------------------------------------
		// 名前を付けて保存
		//---------------------------------------------------------------------
		private bool saveAsParamFile()
		{
			// Returns true only when the dialog is confirmed and Save succeeds.
			bool ret = false;

			saveFileDialog1.Filter = AppResource.GetString("STR_FILTER_PARAM_FILE");

			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// The controls are saved into a duplicate first, so a failed save leaves monParams
				// and its Modified flag unchanged.
				KWMParamsContainer tmpParams = monParams.Duplicate();
				saveMonParam(tmpParams);
				saveManualParam(tmpParams);

				ret = tmpParams.Save(saveFileDialog1.FileName);

				if (ret)
				{
					// 保存するとき
					monParams.filePath = tmpParams.filePath;
					saveMonParam(monParams);
					saveManualParam(monParams);
					monParams.Modified = false;
					updateTitle();
				}

				// The duplicate is released after the save, whether or not it succeeded.
				if (tmpParams is IDisposable)
				{
					(tmpParams as IDisposable).Dispose();
				}
			}

			// This runs even when the dialog is cancelled.
			ParamsValueChanged();
			
			return ret;
		}
	}
}
