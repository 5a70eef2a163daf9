/*
 * Chooses the numeric display format for a calibration run: InputResolution is set from the input
 * master (Master1) and OutputResolution from the output master (Master2). Both values are
 * composite format strings such as "{0:0.000}", where the pattern after the colon sets how many
 * digits and decimals a formatted number shows. The input section goes by Master1.MasterModelNo,
 * then by Test.IPUnit, and for the MPC pressure models also by the integer range bounds. The
 * output section goes by Master2.MasterModelNo, then by Test.InstCode, and for MPC-B also by range
 * and Test.OPUnit. The two sections run one after the other and do not depend on each other. When
 * nothing matches, the field keeps the value it had before the call.
 */
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;

namespace Calman
{
    /// <summary>
    /// Interaction logic for Calibration.xaml
    /// </summary>
    public partial class Calibration : Window
    {
        // PT:-S_P_001 Architecture only, Target pressure has a fixed demcimal places
        public void InitializeResolution()
        {
            #region PT Instrument - 7 digit
            // The first model whose name matches wins. Every test is an exact, case-sensitive
            // string comparison, so "mtc 40" or a trailing space matches no branch. The models in
            // this first group get a fixed format that ignores both the unit and the range.
            if (Master1.MasterModelNo == "MTC 40" || Master1.MasterModelNo == "MTC 40(PLUS)" || Master1.MasterModelNo == "MTC 650" || Master1.MasterModelNo == "MTC 350" || Master1.MasterModelNo == "MTC 650" || Master1.MasterModelNo == "METCAL 1200")
            {
                // The custom format "0.0" rounds to one decimal place, so 12.345 is shown as
                // "12.3" and 7 is shown as "7.0".
                InputResolution = "{0:0.0}";
            }
            else if (Master1.MasterModelNo == "MTC 1200")
            {
                // The format "0" rounds to a whole number with no decimal point. For example,
                // 1199.6 is shown as "1200".
                InputResolution = "{0:0}";
            }
            else if (Master1.MasterModelNo == "METCAL 650" || Master1.MasterModelNo == "METCAL 40" || Master1.MasterModelNo == "METCAL 350" || Master1.MasterModelNo == "METCAL 40+")
            {
                // Two fixed decimals: 3.14159 is shown as "3.14" and 2 is shown as "2.00".
                InputResolution = "{0:0.00}";
            }
            else if (Master1.MasterModelNo == "CALYS 50")
            {
                // CALYS 50 gets the same two-decimal format as the METCAL group, but it is tested
                // in its own branch.
                InputResolution = "{0:0.00}";
            }
            else if (Master1.MasterModelNo == "PCON KOMP-T18-FS")
            {
                // Four fixed decimals: 1.23456 is shown as "1.2346" and 0.5 is shown as "0.5000".
                InputResolution = "{0:0.0000}";
            }
            else if (Master1.MasterModelNo == "MCS-XV-DT")
            {
                // For this model only the input unit decides, and the range is not read. The unit
                // names are case-sensitive exact strings, so "Bar" matches none of these and falls
                // through to the final else.
                if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                {
                    // The bar, kg/cm2, MPa and atm group gets four decimals.
                    InputResolution = "{0:0.0000}";
                }
                else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o")
                {
                    InputResolution = "{0:0.000}";
                }
                else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "inHg")
                {
                    // The format "00" means at least two integer digits and no decimals. So 5.4 is
                    // shown as "05", and 123.4 is shown as "123" because there is no upper limit
                    // on the number of digits.
                    InputResolution = "{0:00}";
                }
                else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                {
                    // mmHg, mbar and cmH2o get one decimal.
                    InputResolution = "{0:0.0}";
                }
                else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                {
                    // mmH2o and Pa are shown as whole numbers.
                    InputResolution = "{0:0}";
                }
                else if (Test.IPUnit == "Ω")
                {
                    // The "Ω" unit gets the same whole-number format as mmH2o and Pa.
                    InputResolution = "{0:0}";
                }
                else
                {
                    // Among the input unit tables, only this model ends with a catch-all else. Any
                    // unit not listed above, including an empty string, gets two decimals instead
                    // of keeping its earlier value.
                    InputResolution = "{0:0.00}";
                }


            }
            else if (Master1.MasterModelNo == "MFC 40")
            {
                // MFC 40 also looks only at the unit, but its table covers electrical and
                // temperature units as well as pressure units. It has no final else, so an
                // unlisted unit leaves InputResolution as it was.
                if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                {
                    // Pressure units in the bar group get four decimals, the same as for
                    // MCS-XV-DT.
                    InputResolution = "{0:0.0000}";
                }
                else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o")
                {
                    InputResolution = "{0:0.000}";
                }
                else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "inHg")
                {
                    // KPa, inH2o and inHg get the two-integer-digit, no-decimal "00" format.
                    InputResolution = "{0:00}";
                }
                else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                {
                    InputResolution = "{0:0.0}";
                }
                else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                {
                    InputResolution = "{0:0}";
                }
                else if (Test.IPUnit == "mA" || Test.IPUnit == "mV")
                {
                    // mA and mV are caught here and given three decimals. For example, 12.3456 mA
                    // is shown as "12.346".
                    InputResolution = "{0:0.000}";
                }
                else if (Test.IPUnit == "°C" || Test.IPUnit == "°F")
                {
                    // °C and °F are matched by their exact strings, degree sign included, and get
                    // two decimals.
                    InputResolution = "{0:0.00}";
                }
                else if (Test.IPUnit == "V" || Test.IPUnit == "mV")
                {
                    // V gets four decimals. For example, 4.99876 is shown as "4.9988".
                    InputResolution = "{0:0.0000}";
                }
            }
            else if (Master1.MasterModelNo == "MPC-B+" || Master1.MasterModelNo == "MPC-H+" || Master1.MasterModelNo == "MP Series")
            {
                // The range blocks are tested top to bottom, and the first one whose bounds hold
                // wins. The lower bound is tested on MasterLvalue and the upper bound on
                // MasterHvalue, so the smallest upper bound that is not below MasterHvalue selects
                // the block. For example, an Hvalue of 5 fails "<= 2" and lands in the "<= 10"
                // block. An Hvalue above 1000, an Lvalue below -1, or an Lvalue of -1 with an
                // Hvalue above 40 matches no block and leaves InputResolution unchanged.
                if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 2)
                {
                    // Each range block maps the unit to a format. The ≤2, ≤10 and ≤20 blocks of
                    // these "+" models use identical unit tables, so any Hvalue from -1 to 20
                    // gives the same result for a given unit. A unit missing from the table leaves
                    // InputResolution unchanged.
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        // At the narrowest ranges the bar group shows four decimals. For example,
                        // 1.23456 bar is shown as "1.2346".
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "inHg")
                    {
                        // KPa, inH2o and inHg use "00": 7.8 is shown as "08".
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 10)
                {
                    // Reached only when Hvalue is 3 to 10 with Lvalue at least -1. The table is
                    // the same as in the ≤2 block.
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 20)
                {
                    // Hvalue 11 to 20 uses the same table again, so for these models 20 is the
                    // point where the table first changes.
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 40)
                {
                    // From this block on, MPa is split from the other bar-group units. MPa keeps
                    // four decimals, while bar, kg/cm2 and atm drop to three. For example, with
                    // Lvalue 0, Hvalue 35 and unit bar, the format is "{0:0.000}".
                    if (Test.IPUnit == "MPa")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        // Here mH2o, psi, ftH2o and inHg move to the two-digit, no-decimal "00"
                        // format, and KPa, inH2o and mmHg get one decimal.
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "mmHg")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        // mbar, cmH2o, mmH2o and Pa are whole numbers in this block.
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 70)
                {
                    // The unit table matches the ≤40 block except for mmHg. mmHg moves from one
                    // decimal to whole numbers here, because it is listed with the whole-number
                    // group.
                    if (Test.IPUnit == "MPa")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        // mH2o, psi, ftH2o and inHg again use "00".
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 100)
                {
                    // From the ≤100 block upward, MPa and atm show three decimals and bar, kg/cm2,
                    // psi and inHg show two. For example, an Hvalue of 100 with psi gives
                    // "{0:0.00}", and 87.456 is shown as "87.46".
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o")
                    {
                        // mH2o, the KPa group and the mmHg group all give "{0:0}", so in this
                        // block every unit except the first two groups is shown as a whole number.
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 350)
                {
                    // The ≤350, ≤700 and ≤1000 blocks repeat the ≤100 table word for word. For
                    // these models, every Hvalue from 71 to 1000 gives the same format for a given
                    // unit.
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 700)
                {
                    // Hvalue 351 to 700, with Lvalue 0 or more. The table is the same as in the
                    // ≤100 block.
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 1000)
                {
                    // This is the last block for these models. An Hvalue of 1000 still lands here,
                    // and 1001 falls through every test.
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
            }
            else if (Master1.MasterModelNo == "MPC-B" || Master1.MasterModelNo == "MPC-H")
            {
                // As for the "+" models above, these blocks take the lower bound from MasterLvalue
                // and the upper bound from MasterHvalue. So the block is chosen by the top of the
                // range, as long as the bottom is at least -1, or at least 0 from the 70 block on.
                // For example, an Lvalue of 0 with an Hvalue of 25 skips "<= 2", "<= 10" and "<=
                // 20" and lands in "<= 25". An Hvalue over 1000 matches nothing.
                if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 2)
                {
                    // The unit tables of MPC-B and MPC-H differ from the "+" models in places. In
                    // this block inHg is listed with mH2o, psi and ftH2o at three decimals, not
                    // with KPa at "00".
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o")
                    {
                        // Only KPa and inH2o use the two-integer-digit "00" format here.
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 10)
                {
                    // Hvalue 3 to 10 uses the same table as the ≤2 block, including inHg at three
                    // decimals.
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o")
                    {
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 20)
                {
                    // From the ≤20 block, inHg moves back to the "00" group. For example, Hvalue
                    // 15 with inHg gives "{0:0.00}" in the ≤10 block but "{0:00}" here.
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 25)
                {
                    // The ≤25 step exists only for MPC-B and MPC-H. Its table is the same as the
                    // ≤20 block, so Hvalue 21 to 25 gives the same formats as 11 to 20.
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 40)
                {
                    // At ≤40, MPa and atm keep four decimals, bar and kg/cm2 show three, and the
                    // mH2o, psi, ftH2o and inHg group shows two. For example, 12.3456 psi is shown
                    // as "12.35".
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "mmHg")
                    {
                        // KPa, inH2o and mmHg get one decimal in this block.
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 60)
                {
                    // The ≤60 step is also unique to MPC-B and MPC-H, and it still accepts an
                    // Lvalue of -1. Here atm joins bar at three decimals, and mH2o, psi, ftH2o and
                    // inHg use "00".
                    if (Test.IPUnit == "MPa")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:00}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o")
                    {
                        // KPa and inH2o keep one decimal, while mmHg moves to the whole-number
                        // group.
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 70)
                {
                    // This block needs Lvalue 0 or more. The mH2o group goes back to two decimals
                    // here, unlike the "00" of the ≤60 block.
                    if (Test.IPUnit == "MPa")
                    {
                        InputResolution = "{0:0.0000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 100)
                {
                    // In the ≤100 block of these models, MPa, atm, bar and kg/cm2 all show two
                    // decimals. In the "+" models at the same range, MPa and atm show three.
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm" || Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "psi" || Test.IPUnit == "mH2o")
                    {
                        // psi and mH2o get one decimal. For example, 99.96 psi is shown as
                        // "100.0".
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        // The KPa, inH2o, ftH2o and inHg group and the mmHg group both end up with
                        // whole numbers.
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 350)
                {
                    // The ≤350, ≤700 and ≤1000 blocks use the same table as the "+" models' upper
                    // blocks: MPa and atm at three decimals, bar, kg/cm2, psi and inHg at two, and
                    // all other listed units as whole numbers.
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 700)
                {
                    // Hvalue 351 to 700 with Lvalue 0 or more. The table is the same as in the
                    // ≤350 block.
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 1000)
                {
                    // This is the last range for these models. Above 1000, InputResolution keeps
                    // its earlier value.
                    if (Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
            }
            else if (Master1.MasterModelNo == "MPC E")
            {
                // MPC E has only four range steps: ≤2 and ≤20 accept an Lvalue of -1, while ≤70
                // and ≤700 need 0 or more. An Hvalue of 3 to 20 lands in the ≤20 block. An Hvalue
                // over 700, or an Lvalue of -1 with an Hvalue over 20, matches nothing and leaves
                // InputResolution unchanged.
                if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 2)
                {
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        // For MPC E the pressure groups generally show one decimal fewer than for
                        // the other MPC models at a similar range. For example, bar at ≤2 gives
                        // three decimals here, against four for MPC-B+.
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "KPa" || Test.IPUnit == "inH2o")
                    {
                        // mmHg, KPa and inH2o get one decimal, while mbar and cmH2o in the next
                        // branch are whole numbers.
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= -1 && Convert.ToInt32(Master1.MasterHvalue) <= 20)
                {
                    // In the ≤20 block, mH2o and psi show two decimals, KPa, inHg and ftH2o show
                    // one, and inH2o joins the whole-number group.
                    if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "MPa" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inHg" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "inH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 70)
                {
                    // In the ≤70 block, MPa shows three decimals and bar, kg/cm2 and atm show two.
                    // All remaining listed units are whole numbers.
                    if (Test.IPUnit == "MPa")
                    {
                        InputResolution = "{0:0.000}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "kg/cm2" || Test.IPUnit == "atm")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "ftH2o" || Test.IPUnit == "inHg")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }
                else if (Convert.ToInt32(Master1.MasterLvalue) >= 0 && Convert.ToInt32(Master1.MasterHvalue) <= 700)
                {
                    // This is the widest MPC E range. MPa shows two decimals and bar, atm and
                    // kg/cm2 show one. For example, Hvalue 700 with bar gives "{0:0.0}", and
                    // 612.34 is shown as "612.3".
                    if (Test.IPUnit == "MPa")
                    {
                        InputResolution = "{0:0.00}";
                    }
                    else if (Test.IPUnit == "bar" || Test.IPUnit == "atm" || Test.IPUnit == "kg/cm2")
                    {
                        InputResolution = "{0:0.0}";
                    }
                    else if (Test.IPUnit == "mH2o" || Test.IPUnit == "psi" || Test.IPUnit == "inHg")
                    {
                        // mH2o, psi and inHg are whole numbers in this block, and so are all the
                        // units in the next two branches.
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "KPa" || Test.IPUnit == "inH2o" || Test.IPUnit == "ftH2o")
                    {
                        InputResolution = "{0:0}";
                    }
                    else if (Test.IPUnit == "mmHg" || Test.IPUnit == "mbar" || Test.IPUnit == "cmH2o" || Test.IPUnit == "mmH2o" || Test.IPUnit == "Pa")
                    {
                        InputResolution = "{0:0}";
                    }
                }

            }
            #endregion //

            #region PT Standard - 7 digit

            // The output section is a second, separate if chain, so it runs whatever the input
            // section chose. For most Master2 models the instrument code in Test.InstCode picks
            // the format, and a code not listed for that model leaves OutputResolution as it was.
            if (Master2.MasterModelNo == "MTC 40" || Master2.MasterModelNo == "MTC 40(PLUS)" || Master2.MasterModelNo == "MTC 650" || Master2.MasterModelNo == "MTC 350" || Master2.MasterModelNo == "MTC 650" || Master2.MasterModelNo == "MTC 1200")
            {
                // RTD and TC get the same one-decimal format, while TTR gets three decimals.
                if (Test.InstCode == "RTD")
                {
                    OutputResolution = "{0:0.0}";
                }
                else if (Test.InstCode == "TC")
                {
                    OutputResolution = "{0:0.0}";
                }
                else if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.000}";
                }
            }
            else if (Master2.MasterModelNo == "METCAL 650" || Master2.MasterModelNo == "METCAL 40" || Master2.MasterModelNo == "METCAL 350" || Master2.MasterModelNo == "METCAL 1200" || Master2.MasterModelNo == "METCAL 40+")
            {
                // The METCAL output group shows one decimal more than the MTC group for RTD and
                // TC, and the same three decimals for TTR.
                if (Test.InstCode == "RTD")
                {
                    OutputResolution = "{0:0.00}";
                }
                else if (Test.InstCode == "TC")
                {
                    OutputResolution = "{0:0.00}";
                }
                else if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.000}";
                }
            }
            else if (Master2.MasterModelNo == "FCY-15")
            {
                // For this model, PTR and TTR both get four decimals, and any other instrument
                // code is left unchanged.
                if (Test.InstCode == "PTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
                else if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
            }
            else if (Master2.MasterModelNo == "MPC-B")
            {
                // MPC-B is the only output model whose format can depend on Master2's range and on
                // Test.OPUnit. PTR and TTR get three decimals whatever the range.
                if (Test.InstCode == "PTR")
                {
                    OutputResolution = "{0:0.000}";
                }
                else if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.000}";
                }
                else if (Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
                {
                    // Only the ITOP and VTOP types look at range and unit. The lower bound is
                    // tested on MasterLvalue and the upper bound on MasterHvalue. An Hvalue above
                    // 20 or an Lvalue below -1 leaves OutputResolution unchanged.
                    if (Convert.ToInt32(Master2.MasterLvalue) >= -1 && Convert.ToInt32(Master2.MasterHvalue) <= 2)
                    {
                        // The OPUnit table is the same as the one used for the MPC-B+ input at
                        // Hvalue ≤2. For example, 0.98765 bar is shown as "0.9877".
                        if (Test.OPUnit == "bar" || Test.OPUnit == "kg/cm2" || Test.OPUnit == "MPa" || Test.OPUnit == "atm")
                        {
                            OutputResolution = "{0:0.0000}";
                        }
                        else if (Test.OPUnit == "mH2o" || Test.OPUnit == "psi" || Test.OPUnit == "ftH2o")
                        {
                            OutputResolution = "{0:0.000}";
                        }
                        else if (Test.OPUnit == "KPa" || Test.OPUnit == "inH2o" || Test.OPUnit == "inHg")
                        {
                            // KPa, inH2o and inHg use "00": 3.2 is shown as "03".
                            OutputResolution = "{0:00}";
                        }
                        else if (Test.OPUnit == "mmHg" || Test.OPUnit == "mbar" || Test.OPUnit == "cmH2o")
                        {
                            OutputResolution = "{0:0.0}";
                        }
                        else if (Test.OPUnit == "mmH2o" || Test.OPUnit == "Pa")
                        {
                            OutputResolution = "{0:0}";
                        }
                    }
                    else if (Convert.ToInt32(Master2.MasterLvalue) >= -1 && Convert.ToInt32(Master2.MasterHvalue) <= 10)
                    {
                        // Hvalue 3 to 10 uses the same OPUnit table as the ≤2 block.
                        if (Test.OPUnit == "bar" || Test.OPUnit == "kg/cm2" || Test.OPUnit == "MPa" || Test.OPUnit == "atm")
                        {
                            OutputResolution = "{0:0.0000}";
                        }
                        else if (Test.OPUnit == "mH2o" || Test.OPUnit == "psi" || Test.OPUnit == "ftH2o")
                        {
                            OutputResolution = "{0:0.000}";
                        }
                        else if (Test.OPUnit == "KPa" || Test.OPUnit == "inH2o" || Test.OPUnit == "inHg")
                        {
                            OutputResolution = "{0:00}";
                        }
                        else if (Test.OPUnit == "mmHg" || Test.OPUnit == "mbar" || Test.OPUnit == "cmH2o")
                        {
                            OutputResolution = "{0:0.0}";
                        }
                        else if (Test.OPUnit == "mmH2o" || Test.OPUnit == "Pa")
                        {
                            OutputResolution = "{0:0}";
                        }
                    }
                    else if (Convert.ToInt32(Master2.MasterLvalue) >= -1 && Convert.ToInt32(Master2.MasterHvalue) <= 20)
                    {
                        // Hvalue 11 to 20 is the last range tested for MPC-B output. The table is
                        // unchanged from the lower blocks.
                        if (Test.OPUnit == "bar" || Test.OPUnit == "kg/cm2" || Test.OPUnit == "MPa" || Test.OPUnit == "atm")
                        {
                            OutputResolution = "{0:0.0000}";
                        }
                        else if (Test.OPUnit == "mH2o" || Test.OPUnit == "psi" || Test.OPUnit == "ftH2o")
                        {
                            OutputResolution = "{0:0.000}";
                        }
                        else if (Test.OPUnit == "KPa" || Test.OPUnit == "inH2o" || Test.OPUnit == "inHg")
                        {
                            OutputResolution = "{0:00}";
                        }
                        else if (Test.OPUnit == "mmHg" || Test.OPUnit == "mbar" || Test.OPUnit == "cmH2o")
                        {
                            OutputResolution = "{0:0.0}";
                        }
                        else if (Test.OPUnit == "mmH2o" || Test.OPUnit == "Pa")
                        {
                            OutputResolution = "{0:0}";
                        }
                    }
                }
            }
            else if (Master2.MasterModelNo == "MFC 40")
            {
                // MFC 40 output ignores range and unit. RTD and TC show two decimals, and TTR,
                // PTR, ITOP and VTOP all show three.
                if (Test.InstCode == "RTD")
                {
                    OutputResolution = "{0:0.00}";
                }
                else if (Test.InstCode == "TC")
                {
                    OutputResolution = "{0:0.00}";
                }
                else if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.000}";
                }
                else if (Test.InstCode == "PTR")
                {
                    OutputResolution = "{0:0.000}";
                }
                else if (Test.InstCode == "ITOP" || Test.InstCode == "VTOP")
                {
                    // ITOP and VTOP get three decimals at any range, unlike the range-based lookup
                    // for MPC-B.
                    OutputResolution = "{0:0.000}";
                }
            }


            #endregion //

            #region 6 digit

            else if (Master2.MasterModelNo == "CALYS 50")
            {
                // The #region marker does not affect control flow. This else-if continues the
                // output chain above, so these models are tested only when no earlier Master2
                // model has matched. CALYS 50 gets two decimals for every instrument code.
                OutputResolution = "{0:0.00}";
            }
            else if (Master2.MasterModelNo == "34461A")
            {
                // This model also gets two decimals, whatever the instrument code and unit.
                OutputResolution = "{0:0.00}";
            }
            else if (Master2.MasterModelNo == "N6581")
            {
                // For N6581, RTD and TC show three decimals and TTR and PTR show four. For
                // example, 100.12345 is shown as "100.123" for RTD and as "100.1235" for PTR.
                if (Test.InstCode == "RTD")
                {
                    OutputResolution = "{0:0.000}";
                }
                else if (Test.InstCode == "TC")
                {
                    OutputResolution = "{0:0.000}";
                }
                else if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
                else if (Test.InstCode == "PTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
            }
            else if (Master2.MasterModelNo == "MCS-XV-DT")
            {
                // For MCS-XV-DT as the output master, RTD and TC show two decimals and TTR and PTR
                // show four. Other instrument codes leave OutputResolution unchanged.
                if (Test.InstCode == "RTD")
                {
                    OutputResolution = "{0:0.00}";
                }
                else if (Test.InstCode == "TC")
                {
                    OutputResolution = "{0:0.00}";
                }
                else if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
                else if (Test.InstCode == "PTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
            }
            else if (Master2.MasterModelNo == "FCY-15")
            {
                if (Test.InstCode == "TTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
                else if (Test.InstCode == "PTR")
                {
                    OutputResolution = "{0:0.0000}";
                }
            }
            #endregion //
        }
    }
}
