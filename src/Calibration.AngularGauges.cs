/*
 * Sets up the four LiveCharts angular gauges Prg_Set, Prg_Read, Prg_Act and Prg_Exp: each one
 * either gets a scale range, one coloured AngularSection band and a needle at 0, or is hidden.
 * Every choice reads shared state from Master1 and Test at call time, so both must be filled
 * before InitializeAngularGauge runs. Master1.MasterModelNo picks fixed or test-based ranges. For
 * the MPC models, Test.IPUnit picks a divisor that turns Test.Loip and Test.Hiip into bar limits.
 * Test.InstCode then decides how Prg_Act and Prg_Exp are scaled or hidden. Sections are only ever
 * added to the gauges, never cleared.
 */
using LiveCharts;
using LiveCharts.Wpf;
using Microsoft.Reporting.WinForms;
using Righthand.RealtimeGraph;
using System.IO.Ports;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;

namespace Calman
{
    public partial class Calibration : Window
    {
        
        /// <summary>
        /// Walks a three-level if/else chain and writes straight into the gauge controls. It
        /// returns nothing and throws nothing of its own. Every test is a C# string ==, an exact,
        /// case-sensitive ordinal match, so "mtc 40", or "bar " with a trailing space, falls
        /// through. An unknown master goes to the final else. An MPC master with an unlisted
        /// IPUnit, or an InstCode that a branch does not list, leaves the affected gauges with the
        /// range, sections and visibility they already had.
        /// </summary>
        public void InitializeAngularGauge()
        {
            // ToBar is written only in the MPC unit branches other than bar, as Test.Hiip divided
            // by that unit's per-bar factor. It is read only on those same paths, so this starting
            // 0 never reaches a dial.
            double ToBar=0;
            // FromBar is the low-end partner of ToBar and is set from Test.Loip with the same
            // divisor. A Loip of 0 stays 0 in every unit, because 0 divided by any nonzero factor
            // is 0.
            double FromBar = 0;

            //GAUGE Kalibrierung
            if (Master1.MasterModelNo == "MTC 40" | Master1.MasterModelNo == "METCAL 40")
            {
                // The | in the condition above is the non-short-circuit operator, so both
                // comparisons always run; for bool operands it gives the same result as ||. For
                // these two masters Prg_Set starts at a fixed -50, whatever Test.Loip holds, so
                // the low end of the test range has no effect on this dial.
                Prg_Set.FromValue = -50;
                // The scale runs 25 past Test.Hiip. With Hiip 400 the arc spans -50 to 425, so it
                // reaches a little beyond the top test value.
                Prg_Set.ToValue = Test.Hiip + 25;
                // The band stops at Test.Hiip, not at Hiip + 25. With Hiip 400 the section covers
                // -50 to 400, and the last 25 units of the arc carry no colour band.
                var section1 = new AngularSection
                {
                    FromValue = -50,
                    ToValue = Test.Hiip,
                    Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                };
                // Sections.Add appends to the gauge's collection, and nothing in this method
                // removes earlier entries. A second call of InitializeAngularGauge therefore lays
                // a second band over the first instead of replacing it.
                Prg_Set.Sections.Add(section1);
                // On a scale that starts at -50, a needle at 0 sits 50 units in from the left end
                // rather than at the start of the arc.
                Prg_Set.Value = 0;

                // Prg_Read copies the Prg_Set scale of -50 to Hiip + 25, so both needles are drawn
                // against the same numbers and can be compared by position. Only the fill of the
                // band differs.
                Prg_Read.FromValue = -50;
                Prg_Read.ToValue = Test.Hiip + 25;
                // A separate AngularSection and a new SolidColorBrush are built for each gauge, so
                // no section object sits in two gauges' Sections collections at once.
                var section2 = new AngularSection
                {
                    FromValue = -50,
                    ToValue = Test.Hiip,
                    Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                };
                Prg_Read.Sections.Add(section2);

                // Test.InstCode now picks how the second pair is set up. RTD and TC show Prg_Act
                // on the input scale and hide Prg_Exp; GAUGE hides both; TTR shows both on 0 to
                // 24. Any other code, PTR, ITOP and VTOP included, changes neither gauge on these
                // two masters.
                if (Test.InstCode == "RTD" | Test.InstCode == "TC")
                {
                    // Prg_Act gets the same -50 to Hiip + 25 arc as the first two gauges, so a
                    // value shown on it lines up with the same numbers on Prg_Set and Prg_Read.
                    Prg_Act.FromValue = -50;
                    Prg_Act.ToValue = Test.Hiip + 25;
                    // The band again ends at Test.Hiip, leaving the same unbanded 25 units at the
                    // top as on the other two dials.
                    var section3 = new AngularSection
                    {
                        FromValue = -50,
                        ToValue = Test.Hiip,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    // Only Prg_Act's needle is reset here. Prg_Exp is hidden on the next line and
                    // gets no range or section in this arm.
                    Prg_Act.Value = 0;
                    // Visibility.Hidden keeps the control's layout space in WPF, unlike Collapsed,
                    // so the visible gauges stay where the window layout placed them.
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if(Test.InstCode == "GAUGE") {
                    // For GAUGE neither hidden gauge gets a scale or a band, so if some other path
                    // shows them later they carry whatever settings they held before.
                    Prg_Act.Visibility = Visibility.Hidden;
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if (Test.InstCode == "TTR")
                {
                    // A LabelsStep and TicksStep of 4 on the 0 to 24 scale place marks at 0, 4, 8,
                    // 12, 16, 20 and 24, seven in all. The input-based scales in this method leave
                    // both steps as they were.
                    Prg_Act.LabelsStep = 4;
                    Prg_Act.TicksStep = 4;
                    Prg_Act.FromValue = 0;
                    // The TTR scale is fixed at 0 to 24 and reads nothing from Test, so it is the
                    // same for every test run on this master.
                    Prg_Act.ToValue = 24;
                    // The band covers the whole 0 to 24 arc, matching FromValue and ToValue
                    // exactly, so no part of this scale is left unbanded.
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    // On this scale 0 is the left end, so the TTR needle starts at the beginning
                    // of the arc.
                    Prg_Act.Value = 0;

                    // Prg_Exp gets the same steps and the same 0 to 24 range as Prg_Act, so the
                    // two dials can be read side by side. Only the fill RGB of its band differs.
                    Prg_Exp.LabelsStep = 4;
                    Prg_Exp.TicksStep = 4;
                    Prg_Exp.FromValue = 0;
                    Prg_Exp.ToValue = 24;
                    var section4 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                    };
                    Prg_Exp.Sections.Add(section4);
                    // Both TTR needles start at 0, which is the left end of their arcs.
                    Prg_Exp.Value = 0;
                }
            }
            else if (Master1.MasterModelNo == "MTC 650" | Master1.MasterModelNo == "METCAL 650")
            {
                // For the 650 masters the range is fixed at 0 to 650 and ignores Test.Loip and
                // Test.Hiip. A test from 100 to 300 still shows on the full 0 to 650 arc.
                Prg_Set.FromValue = 0;
                Prg_Set.ToValue = 650;
                // Here the band's ToValue equals the scale's ToValue of 650, so, unlike on the 40
                // models, the whole arc is banded.
                var section1 = new AngularSection
                {
                    FromValue = 0,
                    ToValue = 650,
                    Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                };
                Prg_Set.Sections.Add(section1);
                // With FromValue 0, a needle at 0 rests at the very start of the arc.
                Prg_Set.Value = 0;

                // Prg_Read follows the same fixed 0 to 650 scale, so its position matches Prg_Set
                // for equal values.
                Prg_Read.FromValue = 0;
                Prg_Read.ToValue = 650;
                var section2 = new AngularSection
                {
                    FromValue = 0,
                    ToValue = 650,
                    Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                };
                Prg_Read.Sections.Add(section2);

                // The InstCode split is the same as in the 40 branch: RTD/TC, GAUGE and TTR are
                // handled, and any other code leaves Prg_Act and Prg_Exp untouched.
                if (Test.InstCode == "RTD" | Test.InstCode == "TC")
                {
                    // For RTD and TC, Prg_Act also takes the fixed 0 to 650 span here, not
                    // Test.Loip to Test.Hiip.
                    Prg_Act.FromValue = 0;
                    Prg_Act.ToValue = 650;
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 650,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;
                    // Prg_Exp is hidden without being given a range, as in the matching arm of the
                    // 40 branch.
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if(Test.InstCode =="GAUGE")
                {
                    // GAUGE leaves only the two 0 to 650 dials visible.
                    Prg_Act.Visibility = Visibility.Hidden;
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if (Test.InstCode == "TTR")
                {
                    // TTR gets the 0 to 24 dials with steps of 4 here too; the master model has no
                    // effect on this pair.
                    Prg_Act.LabelsStep = 4;
                    Prg_Act.TicksStep = 4;
                    Prg_Act.FromValue = 0;
                    Prg_Act.ToValue = 24;
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;

                    // Prg_Exp mirrors Prg_Act on 0 to 24; only the RGB of its band differs.
                    Prg_Exp.LabelsStep = 4;
                    Prg_Exp.TicksStep = 4;
                    Prg_Exp.FromValue = 0;
                    Prg_Exp.ToValue = 24;
                    var section4 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                    };
                    Prg_Exp.Sections.Add(section4);
                    Prg_Exp.Value = 0;
                }
            }
            else if (Master1.MasterModelNo == "MTC 1200" | Master1.MasterModelNo == "METCAL 1200" | Master1.MasterModelNo == "1200 HN")
            {
                // Three model strings share this branch, the last being "1200 HN". The fixed scale
                // runs from 0 to 1300, and the band ends at the same 1300.
                Prg_Set.FromValue = 0;
                Prg_Set.ToValue = 1300;
                // A single band from 0 to 1300 covers the whole arc, so no part of the scale is
                // left without a section.
                var section1 = new AngularSection
                {
                    FromValue = 0,
                    ToValue = 1300,
                    Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                };
                Prg_Set.Sections.Add(section1);
                // The needle is reset to 0, the left end of this scale.
                Prg_Set.Value = 0;

                // Prg_Read uses the same 0 to 1300 span as Prg_Set, regardless of the test's own
                // input range.
                Prg_Read.FromValue = 0;
                Prg_Read.ToValue = 1300;
                var section2 = new AngularSection
                {
                    FromValue = 0,
                    ToValue = 1300,
                    Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                };
                Prg_Read.Sections.Add(section2);

                // The InstCode split matches the 40 and 650 branches, only with 1300 in place of
                // their upper limits.
                if (Test.InstCode == "RTD" | Test.InstCode == "TC")
                {
                    // RTD and TC put Prg_Act on the fixed 0 to 1300 span as well.
                    Prg_Act.FromValue = 0;
                    Prg_Act.ToValue = 1300;
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 1300,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if (Test.InstCode == "GAUGE")
                {
                    // GAUGE shows only Prg_Set and Prg_Read on this master.
                    Prg_Act.Visibility = Visibility.Hidden;
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if (Test.InstCode == "TTR")
                {
                    // TTR uses the fixed 0 to 24 scale with steps of 4, identical to the other
                    // master branches.
                    Prg_Act.LabelsStep = 4;
                    Prg_Act.TicksStep = 4;
                    Prg_Act.FromValue = 0;
                    Prg_Act.ToValue = 24;
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;

                    // Prg_Exp repeats Prg_Act's 0 to 24 set-up with its own band colour.
                    Prg_Exp.LabelsStep = 4;
                    Prg_Exp.TicksStep = 4;
                    Prg_Exp.FromValue = 0;
                    Prg_Exp.ToValue = 24;
                    var section4 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                    };
                    Prg_Exp.Sections.Add(section4);
                    Prg_Exp.Value = 0;
                }
            }
            else if (Master1.MasterModelNo == "MPC-B+" | Master1.MasterModelNo == "MPC-H+" | Master1.MasterModelNo == "MPC-B" | Master1.MasterModelNo == "MPC-H" | Master1.MasterModelNo == "MPC E")
            {
                // The MPC family scales to the test instead of the master. Test.IPUnit decides how
                // Test.Loip and Test.Hiip become scale limits: bar uses them unchanged, and every
                // other unit divides both by its per-bar factor into FromBar and ToBar. Within
                // each unit only GAUGE, PTR, ITOP and VTOP are handled, so for RTD, TC or TTR on
                // an MPC master no gauge is touched.
                if (Test.IPUnit == "bar")
                {
                    // In bar no conversion is needed, so the scale limits are Test.Loip and
                    // Test.Hiip themselves. FromBar and ToBar stay 0 and are not read on this
                    // path.
                    if (Test.InstCode == "GAUGE")
                    {
                        // With Loip 0 and Hiip 10, the Set dial spans 0 to 10 and its band covers
                        // all of it, since the scale and the section take the same two values.
                        // Nothing here checks that Loip is below Hiip; both values pass straight
                        // through.
                        Prg_Set.FromValue = Test.Loip;
                        Prg_Set.ToValue = Test.Hiip;
                        var section1 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        // If Loip is above 0, say a test from 2 to 10, the needle at 0 lies below
                        // the start of the scale.
                        Prg_Set.Value = 0;

                        // Prg_Read gets the identical Loip to Hiip span, so for a bar test both
                        // input dials share one scale.
                        Prg_Read.FromValue = Test.Loip;
                        Prg_Read.ToValue = Test.Hiip;
                        var section2 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // For GAUGE the second pair is hidden without a range, so only Prg_Set and
                        // Prg_Read are visible.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR puts Prg_Set and Prg_Read on the input range exactly as GAUGE does,
                        // and also shows Prg_Act and Prg_Exp.
                        Prg_Set.FromValue = Test.Loip;
                        Prg_Set.ToValue = Test.Hiip;
                        var section1 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = Test.Loip;
                        Prg_Read.ToValue = Test.Hiip;
                        var section2 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The second pair uses the fixed 0 to 24 scale with steps of 4, not
                        // Test.Loop and Test.Hiop, so its marks stay at 0, 4 and so on up to 24
                        // whatever the test's output range is.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        // Prg_Exp repeats Prg_Act's 0 to 24 set-up with its own band colour.
                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP keeps the input pair on Loip to Hiip and scales the output pair to
                        // Test.Loop and Test.Hiop.
                        Prg_Set.FromValue = Test.Loip;
                        Prg_Set.ToValue = Test.Hiip;
                        var section1 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = Test.Loip;
                        Prg_Read.ToValue = Test.Hiip;
                        var section2 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Test.Loop and Test.Hiop are used as they stand. No unit factor is
                        // applied to them on any MPC path; the factor only changes the input
                        // limits.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        // With Loop 4 and Hiop 20, the band and the scale both span 4 to 20, so
                        // the needle set to 0 below lies 4 units before the start of the arc.
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        // Prg_Exp uses the same Loop to Hiop span as Prg_Act, so both output
                        // needles are read against one scale.
                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP sets all four gauges just as ITOP does on this path. The two codes
                        // differ only in the fallback branch at the end, where ITOP gets 0 to 24.
                        Prg_Set.FromValue = Test.Loip;
                        Prg_Set.ToValue = Test.Hiip;
                        var section1 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = Test.Loip;
                        Prg_Read.ToValue = Test.Hiip;
                        var section2 = new AngularSection
                        {
                            FromValue = Test.Loip,
                            ToValue = (Test.Hiip),
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output range again runs from Test.Loop to Test.Hiop, unconverted.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        // Prg_Exp shares Prg_Act's Loop to Hiop arc, as in the ITOP arm.
                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "mbar")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 1000;
                    // The line above and this one divide both limits by 1000, the mbar in one bar.
                    // Hiip 2500 and Loip -500 become ToBar 2.5 and FromBar -0.5.
                    FromBar = Test.Loip / 1000;
                    // From here on each InstCode arm reads FromBar and ToBar instead of Test.Loip
                    // and Test.Hiip, so the conversion happens once for the unit rather than once
                    // per gauge.
                    if (Test.InstCode == "GAUGE")
                    {
                        // Prg_Set spans FromBar to ToBar, so the -500 to 2500 mbar example becomes
                        // a -0.5 to 2.5 dial.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        // With FromBar -0.5, the needle at 0 sits inside the arc, half a unit
                        // above its start.
                        Prg_Set.Value = 0;

                        // Prg_Read uses the same converted limits, so both input dials read in bar
                        // even though the test values are in mbar.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE again shows only the converted Set and Read dials.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR reads the converted mbar limits for the input pair, the same -0.5 to
                        // 2.5 as GAUGE in the example.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The PTR output pair stays fixed at 0 to 24; the mbar conversion does not
                        // reach it.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP puts the converted limits on the input pair and the raw Test.Loop
                        // to Test.Hiop on the output pair, so the two pairs may be in different
                        // units.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Only the input side was divided by 1000. Loop and Hiop go to the scale
                        // exactly as Test holds them.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        // Prg_Exp gets the same unconverted output span as Prg_Act.
                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP repeats the ITOP set-up for mbar: converted input pair, raw output
                        // pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output scale runs from Test.Loop to Test.Hiop, as in the ITOP arm.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "atm")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 0.9869;
                    // Dividing by 0.9869, the atm in one bar, makes each limit slightly larger:
                    // Hiip 10 gives about 10.13 and Loip -1 about -1.013.
                    FromBar = Test.Loip / 0.9869;
                    // The atm arms below differ from the mbar arms only in the FromBar and ToBar
                    // values they read.
                    if (Test.InstCode == "GAUGE")
                    {
                        // In the example above, the Set dial runs from about -1.013 to 10.13, and
                        // the band spans the same.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        // With a negative FromBar, the needle at 0 lands just over one unit inside
                        // the arc.
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same atm-derived limits, so both input dials agree.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for atm as for every other unit.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on atm puts the converted limits on the input pair and the fixed 0
                        // to 24 scale on the output pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The steps of 4 on 0 to 24 are the same in every unit, because this pair
                        // never reads FromBar or ToBar.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on atm converts only the input limits.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop skip the 0.9869 division: a Hiop of 10 stays 10 on
                        // Prg_Act, while Hiip 10 became about 10.13 on Prg_Set.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on atm configures the same four gauges as ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair reads Test.Loop and Test.Hiop directly, as in every VTOP
                        // arm of the MPC branch.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "Pa")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 100000;
                    // Dividing by 100000, the Pa in one bar: Hiip 600000 gives ToBar 6, and a
                    // small range such as 0 to 500 Pa shrinks to 0 to 0.005 on the dial.
                    FromBar = Test.Loip / 100000;
                    if (Test.InstCode == "GAUGE")
                    {
                        // With the 0 to 500 Pa example, the Set arc covers only 0 to 0.005, so its
                        // labels show values of that size.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        // The needle at 0 rests at the left end whenever Loip is 0.
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same Pa-derived limits as Prg_Set.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the second pair for Pa.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on Pa: the input pair is converted and the output pair is fixed at 0
                        // to 24.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Fixed 0 to 24 with steps of 4, independent of the Pa conversion.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on Pa: the input pair is converted, the output pair is not.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output limits come straight from Test.Loop and Test.Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on Pa mirrors the ITOP arm.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair uses the raw Loop to Hiop span here as well.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "Hpa")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 1000;
                    // Hpa divides by 1000, the hPa in one bar and the same divisor as mbar: Hiip
                    // 1600 gives 1.6 and Loip -1000 gives -1. The branch matches the exact string
                    // "Hpa", so "hPa" or "HPa" reaches no unit branch and no gauge is set.
                    FromBar = Test.Loip / 1000;
                    // The four InstCode arms below match the mbar ones line for line, reading this
                    // unit's FromBar and ToBar.
                    if (Test.InstCode == "GAUGE")
                    {
                        // In the example, the Set arc runs from -1 to 1.6, with a band over the
                        // whole span.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        // A needle at 0 in that example sits one unit above the start of the arc.
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE shows only the two converted dials for Hpa.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on Hpa: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24, unaffected by the hPa divisor.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on Hpa: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair takes Loop and Hiop unconverted.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on Hpa repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is the raw Loop to Hiop, as in ITOP.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "KPa")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 100;
                    // KPa divides by 100, the kPa in one bar: Hiip 250 and Loip -100 become 2.5
                    // and -1. The test is against "KPa" with that exact casing.
                    FromBar = Test.Loip / 100;
                    if (Test.InstCode == "GAUGE")
                    {
                        // The -1 to 2.5 example gives a Set arc that crosses 0, so the needle
                        // reset to 0 lands inside the range, one unit from the start.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read gets the same kPa-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for KPa.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on KPa: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24 with steps of 4.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on KPa: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair reads Loop and Hiop without the 100 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on KPa repeats the ITOP set-up.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "MPa")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 0.1;
                    // MPa divides by 0.1, which multiplies by ten, since one MPa is ten bar: Hiip
                    // 1.6 and Loip 0.05 become 16 and 0.5.
                    FromBar = Test.Loip / 0.1;
                    if (Test.InstCode == "GAUGE")
                    {
                        // Here the converted limits are larger than the test's own numbers, the
                        // reverse of the mbar and Pa branches.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        // With FromBar 0.5 in the example, a needle at 0 lies half a unit below
                        // the start of the scale.
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same 0.5 to 16 span in the example.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for MPa.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on MPa: the input pair gets the multiplied limits.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair stays at 0 to 24, whatever the MPa range.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on MPa: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop are not multiplied by ten; only the input side is.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on MPa repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "kg/cm2")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 1.0197;
                    // kg/cm2 divides by 1.0197, the kg/cm2 in one bar: Hiip 10 gives about 9.807
                    // and Loip 0 gives 0.
                    FromBar = Test.Loip / 1.0197;
                    if (Test.InstCode == "GAUGE")
                    {
                        // A 0 to 10 kg/cm2 test therefore shows on a Set arc of about 0 to 9.807.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same converted span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for kg/cm2.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on kg/cm2: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on kg/cm2: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop are not divided by 1.0197.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on kg/cm2 repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "kg/m2")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 10197.16;
                    // Divides by 10197.16, the kg/m2 in one bar. Hiip 10000
                    // therefore gives about 0.981 on the dial and Loip 0 gives 0.
                    FromBar = Test.Loip / 10197.16;
                    // The string "kg/m2" is matched separately from "kg/cm2", and the exact
                    // comparison tells the two apart even though both start with "kg/".
                    if (Test.InstCode == "GAUGE")
                    {
                        // Set uses the kg/m2 range after division by 10197.16.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read shares the kg/m2-derived span, about 0 to 0.981 for a 0 to
                        // 10000 test.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for kg/m2.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on kg/m2: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on kg/m2: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop are used without the 10197.16 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on kg/m2 repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "mmHg")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 750.06;
                    // mmHg divides by 750.06, the mmHg in one bar: Hiip 1500 gives about 2.0 and
                    // Loip -750 about -1.0.
                    FromBar = Test.Loip / 750.06;
                    if (Test.InstCode == "GAUGE")
                    {
                        // In that example the Set arc runs from about -1.0 to 2.0, so a needle at
                        // 0 sits about one unit inside it.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same mmHg-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for mmHg.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on mmHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on mmHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 750.06 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on mmHg repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "cmHg")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 75.006;
                    // cmHg divides by 75.006, a tenth of the mmHg factor since a centimetre is ten
                    // millimetres: Hiip 150 gives about 2.0 and Loip -75 about -1.0.
                    FromBar = Test.Loip / 75.006;
                    if (Test.InstCode == "GAUGE")
                    {
                        // The same dial as the mmHg example results from numbers ten times
                        // smaller.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same cmHg-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for cmHg.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on cmHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on cmHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 75.006 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on cmHg repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "mHg")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 0.75006;
                    // Divides by 0.75006, the mHg in one bar. Hiip 1.5
                    // therefore gives about 2.0 on the dial.
                    FromBar = Test.Loip / 0.75006;
                    // The mHg factor is a thousandth of the mmHg one, so the same dial needs input
                    // numbers a thousand times smaller than in mmHg.
                    if (Test.InstCode == "GAUGE")
                    {
                        // Set uses the mHg range after division by 0.75006.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same mHg-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for mHg.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on mHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on mHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 0.75006 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on mHg repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "mmH2o")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 10197;
                    // mmH2o divides by 10197, the millimetres of water in one bar: Hiip 20394
                    // gives exactly 2, and Hiip 1000 about 0.098.
                    FromBar = Test.Loip / 10197;
                    if (Test.InstCode == "GAUGE")
                    {
                        // A 0 to 1000 mmH2o test therefore shows on a Set arc of only about 0 to
                        // 0.098.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same mmH2o-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for mmH2o.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on mmH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on mmH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 10197 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on mmH2o repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "cmH2o")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 1019.716;
                    // cmH2o divides by 1019.716, about a tenth of the millimetre factor: Hiip 1000
                    // gives about 0.981, and Hiip 2039.432 gives 2.
                    FromBar = Test.Loip / 1019.716;
                    if (Test.InstCode == "GAUGE")
                    {
                        // A 0 to 1000 cmH2o test shows on a Set arc of about 0 to 0.981.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same cmH2o-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for cmH2o.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on cmH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on cmH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 1019.716 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on cmH2o repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "mH2o")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 10.19716;
                    // mH2o divides by 10.19716: Hiip 10 gives about 0.981, and Hiip 20 about
                    // 1.961.
                    FromBar = Test.Loip / 10.19716;
                    if (Test.InstCode == "GAUGE")
                    {
                        // The example range of 0 to 20 mH2o becomes a Set arc of about 0 to 1.961.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same mH2o-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for mH2o.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on mH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on mH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 10.19716 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on mH2o repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "psi")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 14.5038;
                    // psi divides by 14.5038, the psi in one bar: Hiip 150 gives about 10.34, and
                    // Loip -14.5 about -1.0.
                    FromBar = Test.Loip / 14.5038;
                    if (Test.InstCode == "GAUGE")
                    {
                        // A 0 to 150 psi test therefore shows on a Set arc of about 0 to 10.34.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        // With Loip -14.5, the needle at 0 sits about one unit inside the arc.
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same psi-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for psi.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on psi: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on psi: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 14.5038 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on psi repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "torr")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 750.0638;
                    // torr divides by 750.0638: Hiip 760 gives about 1.013. The factor is close to
                    // the mmHg one, 750.06, so equal inputs in the two units give nearly equal
                    // dials.
                    FromBar = Test.Loip / 750.0638;
                    if (Test.InstCode == "GAUGE")
                    {
                        // For the 760 example, the Set arc runs from FromBar up to about 1.013.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same torr-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for torr.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on torr: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on torr: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 750.0638 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on torr repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "lb/ft2")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 2088.54;
                    // Divides by 2088.54, the lb/ft2 in one bar. Hiip 4177 therefore gives
                    // about 2 on the dial.
                    FromBar = Test.Loip / 2088.54;
                    // The lb/ft2 arms read FromBar and ToBar like every other unit; only the
                    // divisor above sets them apart.
                    if (Test.InstCode == "GAUGE")
                    {
                        // Set uses the lb/ft2 range after division by 2088.54.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same lb/ft2-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for lb/ft2.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on lb/ft2: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on lb/ft2: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 2088.54 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on lb/ft2 repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "inHg")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 29.53;
                    // inHg divides by 29.53, the inHg in one bar: Hiip 30 gives about 1.016, and
                    // Loip -29.53 gives -1.
                    FromBar = Test.Loip / 29.53;
                    if (Test.InstCode == "GAUGE")
                    {
                        // In that example the Set arc runs from -1 to about 1.016, with 0 near its
                        // middle.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same inHg-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for inHg.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on inHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on inHg: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 29.53 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on inHg repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "inH2o")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 401.47;
                    // inH2o divides by 401.47: Hiip 100 gives about 0.249, and Hiip 802.94 gives
                    // 2.
                    FromBar = Test.Loip / 401.47;
                    if (Test.InstCode == "GAUGE")
                    {
                        // A 0 to 100 inH2o test shows on a Set arc of about 0 to 0.249.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same inH2o-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for inH2o.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on inH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on inH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 401.47 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on inH2o repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "inH2o4")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 401.47;
                    // Divides by 401.47, the inH2O at 4 degC in one bar. Hiip 1606 therefore gives
                    // about 4 on the dial.
                    FromBar = Test.Loip / 401.47;
                    // inH2o4 and inH2o share the 401.47 divisor, so the same input gives the same
                    // four dials under either string.
                    if (Test.InstCode == "GAUGE")
                    {
                        // Set uses the inH2o4 range after division by 401.47.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same span as Prg_Set.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for inH2o4.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on inH2o4: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on inH2o4: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 401.47 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on inH2o4 repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "ftH2o")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 33.456;
                    // ftH2o divides by 33.456, the feet of water in one bar: Hiip 100 gives about
                    // 2.989.
                    FromBar = Test.Loip / 33.456;
                    if (Test.InstCode == "GAUGE")
                    {
                        // A 0 to 100 ftH2o test shows on a Set arc of about 0 to 2.989.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same ftH2o-derived span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for ftH2o.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on ftH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on ftH2o: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 33.456 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on ftH2o repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }
                else if (Test.IPUnit == "ftH2o4")
                {
                    //e-Faktor
                    ToBar = Test.Hiip / 33.456;
                    // ftH2o4 uses the same 33.456 as ftH2o: Hiip 33.456 gives 1, and 66.912 gives
                    // 2.
                    FromBar = Test.Loip / 33.456;
                    if (Test.InstCode == "GAUGE")
                    {
                        // For the 66.912 example, the Set arc runs up to 2.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        // Prg_Read takes the same span.
                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // GAUGE hides the output pair for ftH2o4.
                        Prg_Act.Visibility = Visibility.Hidden;
                        Prg_Exp.Visibility = Visibility.Hidden;

                    }
                    else if (Test.InstCode == "PTR")
                    {
                        // PTR on ftH2o4: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output pair is fixed at 0 to 24.
                        Prg_Act.LabelsStep = 4;
                        Prg_Act.TicksStep = 4;
                        Prg_Act.FromValue = 0;
                        Prg_Act.ToValue = 24;
                        var section3 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.LabelsStep = 4;
                        Prg_Exp.TicksStep = 4;
                        Prg_Exp.FromValue = 0;
                        Prg_Exp.ToValue = 24;
                        var section4 = new AngularSection
                        {
                            FromValue = 0,
                            ToValue = 24,
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "ITOP")
                    {
                        // ITOP on ftH2o4: converted input pair.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // Loop and Hiop bypass the 33.456 divisor.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                    else if (Test.InstCode == "VTOP")
                    {
                        // VTOP on ftH2o4 repeats ITOP.
                        Prg_Set.FromValue = FromBar;
                        Prg_Set.ToValue = ToBar;
                        var section1 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                        };
                        Prg_Set.Sections.Add(section1);
                        Prg_Set.Value = 0;

                        Prg_Read.FromValue = FromBar;
                        Prg_Read.ToValue = ToBar;
                        var section2 = new AngularSection
                        {
                            FromValue = FromBar,
                            ToValue = ToBar,
                            Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                        };
                        Prg_Read.Sections.Add(section2);

                        // The output span is raw Loop to Hiop.
                        Prg_Act.FromValue = Test.Loop;
                        Prg_Act.ToValue = Test.Hiop;
                        var section3 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = (Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                        };
                        Prg_Act.Sections.Add(section3);
                        Prg_Act.Value = 0;

                        Prg_Exp.FromValue = Test.Loop;
                        Prg_Exp.ToValue = Test.Hiop;
                        var section4 = new AngularSection
                        {
                            FromValue = Test.Loop,
                            ToValue = ( Test.Hiop),
                            Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                        };
                        Prg_Exp.Sections.Add(section4);
                        Prg_Exp.Value = 0;
                    }
                }

            }
            else
            {
                // Any master not matched above, including an empty model string, puts Prg_Set and
                // Prg_Read on the test's own input range with no unit conversion. Loip 0 and Hiip
                // 300 give a 0 to 300 scale, whatever Test.IPUnit says.
                Prg_Set.FromValue = Test.Loip;
                Prg_Set.ToValue = Test.Hiip;
                var section1 = new AngularSection
                {
                    FromValue = Test.Loip,
                    ToValue = Test.Hiip,
                    Fill = new SolidColorBrush(Color.FromRgb(248, 217, 15))
                };
                Prg_Set.Sections.Add(section1);
                // With Loip 0 the needle at 0 rests at the start of the arc; with Loip above 0 it
                // lies below the scale.
                Prg_Set.Value = 0;

                // Prg_Read takes the same Loip to Hiip span, and this happens before the InstCode
                // split, so it is done for every code.
                Prg_Read.FromValue = Test.Loip;
                Prg_Read.ToValue = Test.Hiip;
                var section2 = new AngularSection
                {
                    FromValue = Test.Loip,
                    ToValue = Test.Hiip,
                    Fill = new SolidColorBrush(Color.FromRgb(255, 123, 137))
                };
                Prg_Read.Sections.Add(section2);

                // This fallback has six InstCode arms: RTD or TC on the input range, GAUGE hiding
                // the second pair, TTR, PTR and ITOP on the fixed 0 to 24 scale, and VTOP on
                // Test.Loop to Test.Hiop. Any other code leaves Prg_Act and Prg_Exp untouched.
                if (Test.InstCode == "RTD" | Test.InstCode == "TC")
                {
                    // For RTD and TC, Prg_Act follows Test.Loip to Test.Hiip, so all three visible
                    // dials share one scale.
                    Prg_Act.FromValue = Test.Loip;
                    Prg_Act.ToValue = Test.Hiip;
                    var section3 = new AngularSection
                    {
                        FromValue = Test.Loip,
                        ToValue = Test.Hiip,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;
                    // Prg_Exp is hidden without a range, as in the RTD/TC arms of the fixed-range
                    // masters.
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if (Test.InstCode == "GAUGE")
                {
                    // GAUGE leaves only the input pair visible.
                    Prg_Act.Visibility = Visibility.Hidden;
                    Prg_Exp.Visibility = Visibility.Hidden;
                }
                else if (Test.InstCode == "TTR")
                {
                    // TTR gets the 0 to 24 scale with steps of 4, the same as under every other
                    // master.
                    Prg_Act.LabelsStep = 4;
                    Prg_Act.TicksStep = 4;
                    Prg_Act.FromValue = 0; 
                    Prg_Act.ToValue = 24;
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;

                    // Prg_Exp mirrors Prg_Act on 0 to 24.
                    Prg_Exp.LabelsStep = 4;
                    Prg_Exp.TicksStep = 4;
                    Prg_Exp.FromValue = 0;
                    Prg_Exp.ToValue = 24;
                    var section4 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                    };
                    Prg_Exp.Sections.Add(section4);
                    Prg_Exp.Value = 0;
                }
                else if (Test.InstCode == "PTR")
                {
                    // PTR here uses the same 0 to 24 set-up as TTR; its input pair was already set
                    // up above the split.
                    Prg_Act.LabelsStep = 4;
                    Prg_Act.TicksStep = 4;
                    Prg_Act.FromValue = 0; 
                    Prg_Act.ToValue = 24;
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;

                    // Prg_Exp mirrors Prg_Act for PTR.
                    Prg_Exp.LabelsStep = 4;
                    Prg_Exp.TicksStep = 4;
                    Prg_Exp.FromValue = 0;
                    Prg_Exp.ToValue = 24;
                    var section4 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                    };
                    Prg_Exp.Sections.Add(section4);
                    Prg_Exp.Value = 0;
                }
                else if (Test.InstCode == "ITOP")
                {
                    // ITOP in this branch uses the fixed 0 to 24 scale instead of Test.Loop and
                    // Test.Hiop, unlike its MPC arms.
                    Prg_Act.LabelsStep = 4;
                    Prg_Act.TicksStep = 4;
                    Prg_Act.FromValue = 0;
                    Prg_Act.ToValue = 24;
                    var section3 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;

                    // Prg_Exp follows Prg_Act on 0 to 24 for ITOP.
                    Prg_Exp.LabelsStep = 4;
                    Prg_Exp.TicksStep = 4;
                    Prg_Exp.FromValue = 0; 
                    Prg_Exp.ToValue = 24;
                    var section4 = new AngularSection
                    {
                        FromValue = 0,
                        ToValue = 24,
                        Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                    };
                    Prg_Exp.Sections.Add(section4);
                    Prg_Exp.Value = 0;
                }
                else if (Test.InstCode == "VTOP")
                {
                    // VTOP is the only code in this branch that reads Test.Loop and Test.Hiop.
                    // With Loop 4 and Hiop 20, the needle at 0 lies four units before the start of
                    // the arc.
                    Prg_Act.FromValue = Test.Loop; 
                    Prg_Act.ToValue = Test.Hiop;
                    var section3 = new AngularSection
                    {
                        FromValue = Test.Loop,
                        ToValue = Test.Hiop,
                        Fill = new SolidColorBrush(Color.FromRgb(71, 202, 204))
                    };
                    Prg_Act.Sections.Add(section3);
                    Prg_Act.Value = 0;

                    // Prg_Exp shares the same Loop to Hiop span, so both output needles read on
                    // one scale.
                    Prg_Exp.FromValue = Test.Loop; 
                    Prg_Exp.ToValue = Test.Hiop;
                    var section4 = new AngularSection
                    {
                        FromValue = Test.Loop,
                        ToValue = Test.Hiop,
                        Fill = new SolidColorBrush(Color.FromRgb(249, 83, 53))
                    };
                    Prg_Exp.Sections.Add(section4);
                    Prg_Exp.Value = 0;
                }
            }
        }
    }
}
