/*
 * Provides a Tekla Structures dialog that changes parts in the open model in three ways: flipping
 * beams, columns, breps and contour plates end for end; moving the position offsets of beams and
 * breps to match their section position; and reordering or reversing the contour points of plates.
 * The first two tabs go through RunTool, which gathers parts from the current selection or an
 * interactive pick, sorts them into per-type lists without duplicates, and hands each list to a
 * StartFlip or StartSectionPosition overload. The plates tab goes through PickPlane, whose
 * callbacks run at once on selected plates or later on a new picking thread. Combo boxes and check
 * boxes are read while a run is in progress to choose branches, and their change handlers enable
 * only the options that apply to the chosen mode. The static model connection is shared by every
 * method, and each change is written with Modify and then committed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Dialog;

namespace CS_Flip_ML029
{
    /// <summary>
    /// Dialog form that holds the model connection, the run-time option controls and every
    /// operation they start; the class is both the user interface and the worker.
    /// </summary>
    public class Form1 : Tekla.Structures.Dialog.ApplicationFormBase
    {
        /// <summary>
        /// Holds the beam being processed by StartSectionPosition(List&lt;Beam&gt;); it is
        /// overwritten on each loop pass, so it keeps only the last beam after a run.
        /// </summary>
        public Beam MyBeam;
        /// <summary>
        /// Holds the brep being processed by StartSectionPosition(List&lt;Brep&gt;), in the same
        /// way MyBeam holds a beam.
        /// </summary>
        public Brep brep;
        /// <summary>
        /// Static so that the static plate helpers such as FirstPointSortingMark and
        /// ReSortPointsFirst can build SetPlane objects on the same connection the constructor
        /// opened.
        /// </summary>
        public static Model model = null;
        private Events events;
        /// <summary>
        /// Set in the constructor only when the model connection succeeds;
        /// TSEvents_TeklaStructuresExit calls it, so the exit event must not fire before it is
        /// assigned.
        /// </summary>
        public CloseDialog closeDialogDelegate;

        /// <summary>
        /// Created with the tool code and used for every message and pick prompt, so text shown to
        /// the user is looked up by key rather than written inline.
        /// </summary>
        private cs_net_lib.CSLocalization localization;
        /// <summary>
        /// Set by any flip or section-position method when a part's Modify fails and its TYPE
        /// report property is empty; RunTool reads it once after all lists are processed.
        /// </summary>
        private bool nonTeklaPartFound;

        /// <summary>
        /// Exposes the Events object so derived forms can replace it through the protected setter.
        /// </summary>
        public Events TSEvents {
            get { return events; }
            protected set { events = value; }
        }

        /// <summary>
        /// Builds the controls, connects to the model and subscribes to the exit event before
        /// localizing the form; if the model connection fails, the process exits with code -1
        /// before any localization happens.
        /// </summary>
        public Form1() {
            this.InitializeComponent();
            this.InitializeForm();

            new cs_net_lib.UIPosition(this, true);
            new cs_net_lib.UIHelp(this, this.helpProvider1, this.saveLoad1, "ML029");
            // Shows the version text from the helper library on the About tab in place of the
            // designer's placeholder.
            this.label26.Text = cs_net_lib.Constants.GetProtectedVersion();

            model = new Model();
            // GetConnectionStatus is checked before anything else touches the model; every later
            // operation assumes a live connection.
            if (model.GetConnectionStatus()) {
                // The delegate wraps CloseMyDialog so the exit handler can close the form through
                // Invoke.
                this.closeDialogDelegate = new CloseDialog(this.CloseMyDialog);
                this.TSEvents = new Events();
                this.TSEvents.TeklaStructuresExit += new Events.TeklaStructuresExitDelegate(this.TSEvents_TeklaStructuresExit);
                // Register must follow the subscription above so the exit notification reaches
                // TSEvents_TeklaStructuresExit.
                this.TSEvents.Register();
            } else {
                MessageBox.Show("No Model connection", "ZALVETIA Flip (ML029)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(-1);
            }

            new cs_net_lib.UIHelp(this, this.helpProvider1, "ML029");

            // Localize runs after all controls exist and after InitializeForm, so the translated
            // texts overwrite the designer texts.
            this.localization = new cs_net_lib.CSLocalization("ML029");
            this.localization.Localize(this);

            this.nonTeklaPartFound = false;
        }

        /// <summary>
        /// Close is run through Invoke because the exit event may arrive on a thread other than the
        /// one that owns the form.
        /// </summary>
        public void CloseMyDialog() {
            this.Invoke(new MethodInvoker(this.Close));
        }

        private void TSEvents_TeklaStructuresExit() {
            this.closeDialogDelegate.Invoke();
        }

        /// <summary>
        /// Flip tab Apply: mode 0 sends every gathered list to a StartFlip overload; checkBox9
        /// chooses the current selection over an interactive pick.
        /// </summary>
        private void button5_Click(object sender, EventArgs e) {
            this.RunTool(0, this.checkBox9.Checked);
        }

        /// <summary>
        /// Mode 0 flips every part; any other mode moves beams and breps to their section position
        /// and flips plates. Picked chooses the current selection over an interactive pick. Parts
        /// are collected once, grouped by type, and processed type by type, so a failed part does
        /// not stop the others unless an exception is thrown.
        /// </summary>
        private void RunTool(int Mode, bool Picked) {
            // The main window is brought forward first so an interactive pick, or the
            // empty-selection message, appears over the model.
            Tekla.Structures.TeklaStructures.MainWindow.Activate();

            this.nonTeklaPartFound = false;

            try {
                ModelObjectEnumerator TempSelections;

                // With Picked set, the current selection is used as it stands; an empty selection
                // shows a message and the run then carries on with nothing to change, still
                // reaching the commit below.
                if (Picked) {
                    Tekla.Structures.Model.UI.ModelObjectSelector TempSelector = new Tekla.Structures.Model.UI.ModelObjectSelector();
                    TempSelections = TempSelector.GetSelectedObjects();
                    if (TempSelections.GetSize() == 0) {
                        MessageBox.Show(this.localization.GetText("SelectObjects"));
                    }
                } else {
                    // PICK_N_PARTS lets the user pick several parts in one go; the prompt text
                    // comes from the localization table.
                    Picker Picker = new Picker();
                    TempSelections = Picker.PickObjects(Picker.PickObjectsEnum.PICK_N_PARTS, this.localization.GetText("SelectParts"));
                }

                // Each type has a list of objects and a parallel list of IDs; the ID list is only
                // used to reject an object that appears twice in the enumerator.
                List<Beam> TempList_B = new List<Beam>();
                List<int> TempList_BID = new List<int>();
                List<Brep> TempList_BR = new List<Brep>();
                List<int> TempList_BRID = new List<int>();
                List<ContourPlate> TempList_CP = new List<ContourPlate>();
                List<int> TempList_CPID = new List<int>();


                if (TempSelections.GetSize() > 0) {
                    while (TempSelections.MoveNext()) {
                        // Beams are kept once per Identifier.ID, so a part selected twice is
                        // flipped once and not flipped back.
                        if (TempSelections.Current is Beam) {
                            Beam _Beam = (Beam)TempSelections.Current;
                            if (!TempList_BID.Contains(_Beam.Identifier.ID)) {
                                TempList_BID.Add(_Beam.Identifier.ID);
                                TempList_B.Add(_Beam);
                            }
                        }
                        // Plates get the same duplicate check, written into the condition instead
                        // of a nested if.
                        if (TempSelections.Current is ContourPlate && (!TempList_CPID.Contains(TempSelections.Current.Identifier.ID))) {
                            ContourPlate _Plate = (ContourPlate)TempSelections.Current;
                            TempList_CPID.Add(_Plate.Identifier.ID);
                            TempList_CP.Add(_Plate);
                        }
                        // Breps use their own ID list, so the three kinds are tracked apart.
                        if (TempSelections.Current is Brep) {
                            Brep _Brep = (Brep)TempSelections.Current;
                            if (!TempList_BRID.Contains(_Brep.Identifier.ID)) {
                                TempList_BRID.Add(_Brep.Identifier.ID);
                                TempList_BR.Add(_Brep);
                            }
                        }
                    }
                }

                // Beams and breps go through different routines per mode, while plates are always
                // flipped; plates have no section-position routine in this form.
                if (Mode == 0) {
                    this.StartFlip(TempList_B);
                    this.StartFlip(TempList_BR);
                    this.StartFlip(TempList_CP);
                } else {
                    this.StartSectionPosition(TempList_B);
                    this.StartSectionPosition(TempList_BR);
                    this.StartFlip(TempList_CP);
                }

                // nonTeklaPartFound is cleared at the start of each run, so the notice reports only
                // parts that failed in this run.
                if (this.nonTeklaPartFound) {
                    MessageBox.Show(this.localization.GetText("NonTaklaPart") + "\n" + this.localization.GetText("ReportPropertyAdded"));
                }
            } catch {
            }

            // Runs whether or not the try block threw, because the empty catch takes every
            // exception; changes made by Modify before a failure are therefore still committed.
            model.CommitChanges();
        }

        /// <summary>
        /// Flips each plate by reversing the order of its contour points after the first and
        /// swapping its depth side. The plate's first point stays first, so [A,B,C,D] becomes
        /// [A,D,C,B]. Each plate is committed on its own.
        /// </summary>
        private void StartFlip(List<ContourPlate> List_P) {
            // ContourPlate
            for (int i = 0; i < List_P.Count; i++) {
                ContourPlate MyPlate = List_P[i];
                
                ArrayList ContourPoints = MyPlate.Contour.ContourPoints;

                // Reverse(1, Count - 1) leaves index 0 in place and reverses the rest; a contour
                // with one point reverses a range of length zero and is unchanged.
                ContourPoints.Reverse(1, ContourPoints.Count - 1);

                // BEHIND and FRONT trade places; MIDDLE, or any other value, is left unchanged
                // because the default branch only acts on FRONT.
                switch (MyPlate.Position.Depth) {
                    case Position.DepthEnum.BEHIND:
                        MyPlate.Position.Depth = Position.DepthEnum.FRONT;
                        break;
                    default:
                        if (MyPlate.Position.Depth == Position.DepthEnum.FRONT) {
                            MyPlate.Position.Depth = Position.DepthEnum.BEHIND;
                        }
                        break;
                }

                // Modify writes the changed contour and depth back to the model, and the commit
                // follows at once, so plates already processed stay written even if a later plate
                // throws.
                MyPlate.Modify();
                model.CommitChanges();
            }
        }

        /// <summary>
        /// Flips each beam end for end by swapping its start and end points, and mirrors its
        /// position settings so the cross section keeps its place after the swap. Horizontal
        /// members and vertical ones mirror different settings. comboBox1 index 0 applies a fixed
        /// rule set, and index 1 lets checkBox5, checkBox6 and checkBox7 change which settings are
        /// mirrored.
        /// </summary>
        private void StartFlip(List<Beam> List_B) {
            for (int i = 0; i < List_B.Count; i++) {
                Beam MyBeam = List_B[i];

                Point TempP = null;

                // Temp_Vertical is 1 for vertical members; it starts at 0 and only the two tests
                // below can set it.
                int Temp_Vertical = 0;
                if (MyBeam.Type == Beam.BeamTypeEnum.COLUMN) {
                    Temp_Vertical = 1;
                }

                // A beam counts as vertical when its plan projection is at most 0.01 long; start
                // (0,0,0) and end (0.005,0.005,3000) give sqrt(0.00005) ≈ 0.0071, so that beam is
                // treated as vertical.
                if (MyBeam.Type == Beam.BeamTypeEnum.BEAM) {
                    double x = MyBeam.EndPoint.X - MyBeam.StartPoint.X;
                    double y = MyBeam.EndPoint.Y - MyBeam.StartPoint.Y;
                    double xy = Math.Sqrt(x * x + y * y);
                    if (xy <= 0.01) {
                        Temp_Vertical = 1;
                    }
                }

                // Standard mode: horizontal members mirror rotation, plane and end offsets, and
                // vertical members mirror rotation and depth.
                if (this.comboBox1.SelectedIndex == 0) {
                    if (Temp_Vertical == 0) {
                        // For a horizontal member TOP and BELOW trade places; FRONT and BACK are
                        // left as they are.
                        if (MyBeam.Position.Rotation == Position.RotationEnum.TOP) {
                            MyBeam.Position.Rotation = Position.RotationEnum.BELOW;
                        } else if (MyBeam.Position.Rotation == Position.RotationEnum.BELOW) {
                            MyBeam.Position.Rotation = Position.RotationEnum.TOP;
                        }
                        // RotationOffset is negated for every horizontal member, including those
                        // whose rotation was not one of the two swapped values.
                        MyBeam.Position.RotationOffset = -MyBeam.Position.RotationOffset;

                        // LEFT and RIGHT trade places; MIDDLE keeps its value and instead has its
                        // plane offset negated below.
                        if (MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                            MyBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                        } else if (MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                            MyBeam.Position.Plane = Position.PlaneEnum.LEFT;
                        }

                        if (MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                            MyBeam.Position.PlaneOffset = -MyBeam.Position.PlaneOffset;
                        }

                        double T;

                        //EndPointOffset
                        // The start and end offsets trade places because the end points are
                        // swapped later. Dx and Dy are negated because the local x and y axes turn
                        // round. Dz keeps its sign.
                        T = MyBeam.StartPointOffset.Dx;
                        MyBeam.StartPointOffset.Dx = -MyBeam.EndPointOffset.Dx;
                        MyBeam.EndPointOffset.Dx = -T;

                        T = MyBeam.StartPointOffset.Dy;
                        MyBeam.StartPointOffset.Dy = -MyBeam.EndPointOffset.Dy;
                        MyBeam.EndPointOffset.Dy = -T;

                        T = MyBeam.StartPointOffset.Dz;
                        MyBeam.StartPointOffset.Dz = MyBeam.EndPointOffset.Dz;
                        MyBeam.EndPointOffset.Dz = T;
                    }
                    // For vertical members the depth setting takes the role that the plane setting
                    // has for horizontal ones, and FRONT and BACK rotations are swapped instead of
                    // TOP and BELOW.
                    if (Temp_Vertical == 1) {
                        if (MyBeam.Position.Rotation == Position.RotationEnum.FRONT) {
                            MyBeam.Position.Rotation = Position.RotationEnum.BACK;
                        } else if (MyBeam.Position.Rotation == Position.RotationEnum.BACK) {
                            MyBeam.Position.Rotation = Position.RotationEnum.FRONT;
                        }
                        MyBeam.Position.RotationOffset = -MyBeam.Position.RotationOffset;

                        if (MyBeam.Position.Depth == Position.DepthEnum.BEHIND) {
                            MyBeam.Position.Depth = Position.DepthEnum.FRONT;
                        } else if (MyBeam.Position.Depth == Position.DepthEnum.FRONT) {
                            MyBeam.Position.Depth = Position.DepthEnum.BEHIND;
                        }

                        // MIDDLE depth has its offset negated; BEHIND and FRONT were already
                        // swapped and keep their offsets.
                        if (MyBeam.Position.Depth == Position.DepthEnum.MIDDLE) {
                            MyBeam.Position.DepthOffset = -MyBeam.Position.DepthOffset;
                        }
                    }
                }
                // Advanced mode: checkBox5 chooses which rotation pair is swapped, checkBox6 skips
                // the plane or depth mirror, and checkBox7 swaps end offsets without negating
                // them.
                if (this.comboBox1.SelectedIndex == 1) {
                    if (Temp_Vertical == 0) {
                        // With checkBox5, a horizontal member swaps FRONT and BACK and keeps its
                        // RotationOffset sign; without it, it swaps TOP and BELOW and negates
                        // RotationOffset as in standard mode.
                        if (this.checkBox5.Checked) {
                            if (MyBeam.Position.Rotation == Position.RotationEnum.FRONT) {
                                MyBeam.Position.Rotation = Position.RotationEnum.BACK;
                            } else if (MyBeam.Position.Rotation == Position.RotationEnum.BACK) {
                                MyBeam.Position.Rotation = Position.RotationEnum.FRONT;
                            }
                        } else {
                            if (MyBeam.Position.Rotation == Position.RotationEnum.TOP) {
                                MyBeam.Position.Rotation = Position.RotationEnum.BELOW;
                            } else if (MyBeam.Position.Rotation == Position.RotationEnum.BELOW) {
                                MyBeam.Position.Rotation = Position.RotationEnum.TOP;
                            }
                            MyBeam.Position.RotationOffset = -MyBeam.Position.RotationOffset;
                        }
                        // checkBox6 set keeps the plane side and plane offset exactly as they
                        // were.
                        if (!this.checkBox6.Checked) {
                            if (MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                                MyBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                            } else if (MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                                MyBeam.Position.Plane = Position.PlaneEnum.LEFT;
                            }

                            if (MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                MyBeam.Position.PlaneOffset = -MyBeam.Position.PlaneOffset;
                            }
                        }

                        double T = 0;
                        // checkBox7 set moves each end offset to the other end unchanged; start Dx
                        // 10 and end Dx -5 become start Dx -5 and end Dx 10.
                        if (this.checkBox7.Checked) {
                            T = MyBeam.StartPointOffset.Dx;
                            MyBeam.StartPointOffset.Dx = MyBeam.EndPointOffset.Dx;
                            MyBeam.EndPointOffset.Dx = T;

                            T = MyBeam.StartPointOffset.Dy;
                            MyBeam.StartPointOffset.Dy = MyBeam.EndPointOffset.Dy;
                            MyBeam.EndPointOffset.Dy = T;

                            T = MyBeam.StartPointOffset.Dz;
                            MyBeam.StartPointOffset.Dz = MyBeam.EndPointOffset.Dz;
                            MyBeam.EndPointOffset.Dz = T;
                        } else {
                            // Without checkBox7 the end offsets are moved and negated in x and y
                            // as in standard mode: start Dx 10 and end Dx -5 become start Dx 5 and
                            // end Dx -10.
                            T = MyBeam.StartPointOffset.Dx;
                            MyBeam.StartPointOffset.Dx = -MyBeam.EndPointOffset.Dx;
                            MyBeam.EndPointOffset.Dx = -T;

                            T = MyBeam.StartPointOffset.Dy;
                            MyBeam.StartPointOffset.Dy = -MyBeam.EndPointOffset.Dy;
                            MyBeam.EndPointOffset.Dy = -T;

                            T = MyBeam.StartPointOffset.Dz;
                            MyBeam.StartPointOffset.Dz = MyBeam.EndPointOffset.Dz;
                            MyBeam.EndPointOffset.Dz = T;
                        }
                    }
                    // For vertical members checkBox5 reverses the choice made for horizontal ones:
                    // checked swaps TOP and BELOW, unchecked swaps FRONT and BACK, and
                    // RotationOffset is negated in both cases.
                    if (Temp_Vertical == 1) {
                        if (this.checkBox5.Checked) {
                            if (MyBeam.Position.Rotation == Position.RotationEnum.TOP) {
                                MyBeam.Position.Rotation = Position.RotationEnum.BELOW;
                            } else if (MyBeam.Position.Rotation == Position.RotationEnum.BELOW) {
                                MyBeam.Position.Rotation = Position.RotationEnum.TOP;
                            }
                            MyBeam.Position.RotationOffset = -MyBeam.Position.RotationOffset;
                        } else {
                            if (MyBeam.Position.Rotation == Position.RotationEnum.FRONT) {
                                MyBeam.Position.Rotation = Position.RotationEnum.BACK;
                            } else if (MyBeam.Position.Rotation == Position.RotationEnum.BACK) {
                                MyBeam.Position.Rotation = Position.RotationEnum.FRONT;
                            }
                            MyBeam.Position.RotationOffset = -MyBeam.Position.RotationOffset;
                        }

                        // checkBox6 set keeps the depth side and depth offset; end offsets of
                        // vertical members are never changed in advanced mode.
                        if (!this.checkBox6.Checked) {
                            if (MyBeam.Position.Depth == Position.DepthEnum.BEHIND) {
                                MyBeam.Position.Depth = Position.DepthEnum.FRONT;
                            } else if (MyBeam.Position.Depth == Position.DepthEnum.FRONT) {
                                MyBeam.Position.Depth = Position.DepthEnum.BEHIND;
                            }

                            if (MyBeam.Position.Depth == Position.DepthEnum.MIDDLE) {
                                MyBeam.Position.DepthOffset = -MyBeam.Position.DepthOffset;
                            }
                        }
                    }
                }

                // The points are swapped after all position settings are adjusted, and for every
                // beam in both modes.
                TempP = MyBeam.StartPoint;
                MyBeam.StartPoint = MyBeam.EndPoint;
                MyBeam.EndPoint = TempP;

                // A failed Modify is reported only when the TYPE report property comes back empty;
                // otherwise the failure is passed over without notice.
                if (!MyBeam.Modify()) {
                    string TempS = String.Empty;
                    MyBeam.GetReportProperty("TYPE", ref TempS);
                    if (TempS == String.Empty) {
                        this.nonTeklaPartFound = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same flip as the beam overload to breps, but without the vertical test:
        /// every brep is handled with the horizontal rules, including the end offset swaps.
        /// </summary>
        private void StartFlip(List<Brep> List_B) {
            for (int i = 0; i < List_B.Count; i++) {
                Brep MyBeam = List_B[i];

                Point TempP = null;

                // Standard mode: rotation and plane settings are mirrored and the end offsets
                // moved to the opposite end with x and y negated, as for a horizontal beam.
                if (this.comboBox1.SelectedIndex == 0) {
                    if (MyBeam.Position.Rotation == Position.RotationEnum.TOP) {
                        MyBeam.Position.Rotation = Position.RotationEnum.BELOW;
                    } else if (MyBeam.Position.Rotation == Position.RotationEnum.BELOW) {
                        MyBeam.Position.Rotation = Position.RotationEnum.TOP;
                    }
                    MyBeam.Position.RotationOffset = -MyBeam.Position.RotationOffset;

                    if (MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                        MyBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    } else if (MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                        MyBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    }

                    if (MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                        MyBeam.Position.PlaneOffset = -MyBeam.Position.PlaneOffset;
                    }

                    double T;

                    //EndPointOffset
                    T = MyBeam.StartPointOffset.Dx;
                    MyBeam.StartPointOffset.Dx = -MyBeam.EndPointOffset.Dx;
                    MyBeam.EndPointOffset.Dx = -T;

                    T = MyBeam.StartPointOffset.Dy;
                    MyBeam.StartPointOffset.Dy = -MyBeam.EndPointOffset.Dy;
                    MyBeam.EndPointOffset.Dy = -T;

                    T = MyBeam.StartPointOffset.Dz;
                    MyBeam.StartPointOffset.Dz = MyBeam.EndPointOffset.Dz;
                    MyBeam.EndPointOffset.Dz = T;
                }
                // Advanced mode follows the horizontal beam rules: checkBox5 picks the rotation
                // pair, checkBox6 keeps plane settings, checkBox7 keeps end offset signs.
                if (this.comboBox1.SelectedIndex == 1) {
                    if (this.checkBox5.Checked) {
                        if (MyBeam.Position.Rotation == Position.RotationEnum.FRONT) {
                            MyBeam.Position.Rotation = Position.RotationEnum.BACK;
                        } else if (MyBeam.Position.Rotation == Position.RotationEnum.BACK) {
                            MyBeam.Position.Rotation = Position.RotationEnum.FRONT;
                        }
                    } else {
                        if (MyBeam.Position.Rotation == Position.RotationEnum.TOP) {
                            MyBeam.Position.Rotation = Position.RotationEnum.BELOW;
                        } else if (MyBeam.Position.Rotation == Position.RotationEnum.BELOW) {
                            MyBeam.Position.Rotation = Position.RotationEnum.TOP;
                        }
                        MyBeam.Position.RotationOffset = -MyBeam.Position.RotationOffset;
                    }
                    if (!this.checkBox6.Checked) {
                        if (MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                            MyBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                        } else if (MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                            MyBeam.Position.Plane = Position.PlaneEnum.LEFT;
                        }
                        if (MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                            MyBeam.Position.PlaneOffset = -MyBeam.Position.PlaneOffset;
                        }
                    }

                    double T = 0;
                    if (this.checkBox7.Checked) {
                        T = MyBeam.StartPointOffset.Dx;
                        MyBeam.StartPointOffset.Dx = MyBeam.EndPointOffset.Dx;
                        MyBeam.EndPointOffset.Dx = T;

                        T = MyBeam.StartPointOffset.Dy;
                        MyBeam.StartPointOffset.Dy = MyBeam.EndPointOffset.Dy;
                        MyBeam.EndPointOffset.Dy = T;

                        T = MyBeam.StartPointOffset.Dz;
                        MyBeam.StartPointOffset.Dz = MyBeam.EndPointOffset.Dz;
                        MyBeam.EndPointOffset.Dz = T;
                    } else {
                        T = MyBeam.StartPointOffset.Dx;
                        MyBeam.StartPointOffset.Dx = -MyBeam.EndPointOffset.Dx;
                        MyBeam.EndPointOffset.Dx = -T;

                        T = MyBeam.StartPointOffset.Dy;
                        MyBeam.StartPointOffset.Dy = -MyBeam.EndPointOffset.Dy;
                        MyBeam.EndPointOffset.Dy = -T;

                        T = MyBeam.StartPointOffset.Dz;
                        MyBeam.StartPointOffset.Dz = MyBeam.EndPointOffset.Dz;
                        MyBeam.EndPointOffset.Dz = T;
                    }
                }

                // As with beams, the swap of the end points comes last so the offset changes above
                // match the new direction.
                TempP = MyBeam.StartPoint;
                MyBeam.StartPoint = MyBeam.EndPoint;
                MyBeam.EndPoint = TempP;

                // A failed Modify with an empty TYPE report property sets nonTeklaPartFound, which
                // RunTool reports after all lists are done.
                if (!MyBeam.Modify()) {
                    string TempS = String.Empty;
                    MyBeam.GetReportProperty("TYPE", ref TempS);
                    if (TempS == String.Empty) {
                        this.nonTeklaPartFound = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets each beam's plane and depth offsets from its section position report properties so
        /// the profile ends up where that position lies across the beam. Index 0 of comboBox3 also
        /// moves the beam's end points onto the section line; index 1 keeps the points and may
        /// restore the original depth or plane offset. Beams whose SECPOSX, SECPOSY or SECPOSZ
        /// cannot be read are skipped without a Modify.
        /// </summary>
        private void StartSectionPosition(List<Beam> List_B) {
            // The reset options only apply in comboBox3 index 1; in index 0 both stay false
            // whatever the check boxes show.
            bool ResetDepth = false;
            bool ResetPlane = false;
            if (this.comboBox3.SelectedIndex == 1) {
                if (this.checkBox8.Checked) {
                    ResetDepth = true;
                }
                if (this.checkBox3.Checked) {
                    ResetPlane = true;
                }
            }

            for (int i = 0; i < List_B.Count; i++) {
                this.MyBeam = List_B[i];

                // The coordinate system is read before any offset is changed, and it is what
                // setplane.Begin receives below.
                CoordinateSystem CoorSrt = this.MyBeam.GetCoordinateSystem();

                double _SecPosX = 0, _SecPosY = 0, _SecPosZ = 0;
                // The && chain stops at the first property that cannot be read, and the beam is
                // then left untouched.
                if (this.MyBeam.GetReportProperty("SECPOSX", ref _SecPosX) &&
                        this.MyBeam.GetReportProperty("SECPOSY", ref _SecPosY) &&
                        this.MyBeam.GetReportProperty("SECPOSZ", ref _SecPosZ)) {
                    // The original position is cloned first because the offsets are overwritten
                    // below and the formulas still need the old values.
                    Position _CopyPostion_Clone = this.ClonePosition(this.MyBeam.Position);

                    cs_net_lib.SetPlane setplane = new cs_net_lib.SetPlane(Form1.model);

                    Point STPoint = new Point(_SecPosX, _SecPosY, _SecPosZ);
                    // The section position point and both end points are added to setplane before
                    // Begin, and the arithmetic after Begin uses their y and z values against each
                    // other.
                    setplane.AddPoints(new Point[] { STPoint, this.MyBeam.StartPoint, this.MyBeam.EndPoint });
                    setplane.Begin(CoorSrt);

                    STPoint.X = this.MyBeam.StartPoint.X;
                    // TempP and TempP2 share the section position's y and z but take the x of the
                    // start and end points, so they lie on a line parallel to the beam through the
                    // section position.
                    Point TempP = new Point(this.MyBeam.StartPoint.X, STPoint.Y, STPoint.Z);
                    Point TempP2 = new Point(this.MyBeam.EndPoint.X, STPoint.Y, STPoint.Z);

                    // The first offsets are plain differences: a start point y of 0 and a section
                    // y of -50 give PlaneOffset 50; these serve as inputs to the formulas below,
                    // which replace them.
                    this.MyBeam.Position.PlaneOffset = this.MyBeam.StartPoint.Y - TempP.Y;
                    this.MyBeam.Position.DepthOffset = this.MyBeam.StartPoint.Z - TempP.Z;

                    // TempP and TempP2 are added to setplane before End, as the three points were
                    // before Begin.
                    setplane.AddPoints(new Point[] { TempP, TempP2 });
                    setplane.End();

                    // Index 0 moves the beam's ends onto the section line; new Point copies are
                    // assigned so the beam does not share the TempP objects.
                    if (this.comboBox3.SelectedIndex == 0) {
                        this.MyBeam.StartPoint = new Point(TempP);
                        this.MyBeam.EndPoint = new Point(TempP2);
                    }

                    double PlaneOffset;
                    double DepthOffset;

                    // With TOP or BELOW rotation the profile is turned, so the y difference feeds
                    // DepthOffset and the z difference feeds PlaneOffset, each added to the cloned
                    // original with a sign set by rotation and side.
                    if ((this.MyBeam.Position.Rotation == Position.RotationEnum.TOP) || (this.MyBeam.Position.Rotation == Position.RotationEnum.BELOW)) {
                        PlaneOffset = this.MyBeam.Position.PlaneOffset;
                        if (this.MyBeam.Position.Rotation == Position.RotationEnum.BELOW) {
                            if (this.MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                // Example for BELOW, MIDDLE plane, MIDDLE depth, original offsets
                                // 0, y difference 50, z difference 20: PlaneOffset becomes 20 and
                                // DepthOffset becomes -50.
                                this.MyBeam.Position.PlaneOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                                this.MyBeam.Position.PlaneOffset = -this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                                this.MyBeam.Position.PlaneOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            }

                            // PlaneOffset holds the y difference saved before the plane offset was
                            // overwritten; it is the input for the new depth offset.
                            this.MyBeam.Position.DepthOffset = PlaneOffset;
                            if (this.MyBeam.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.MyBeam.Position.DepthOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.MyBeam.Position.Depth == Position.DepthEnum.FRONT) {
                                this.MyBeam.Position.DepthOffset = -1.0 * this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.MyBeam.Position.Depth == Position.DepthEnum.MIDDLE) {
                                this.MyBeam.Position.DepthOffset = -this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            }
                        } else if (this.MyBeam.Position.Rotation == Position.RotationEnum.TOP) {
                            if (this.MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                this.MyBeam.Position.PlaneOffset = -this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                                this.MyBeam.Position.PlaneOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                                this.MyBeam.Position.PlaneOffset = -this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            }

                            this.MyBeam.Position.DepthOffset = PlaneOffset;
                            if (this.MyBeam.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.MyBeam.Position.DepthOffset = -this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.MyBeam.Position.Depth == Position.DepthEnum.FRONT) {
                                this.MyBeam.Position.DepthOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.MyBeam.Position.Depth == Position.DepthEnum.MIDDLE) {
                                this.MyBeam.Position.DepthOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            }
                        }
                    } else if ((this.MyBeam.Position.Rotation == Position.RotationEnum.FRONT) || (this.MyBeam.Position.Rotation == Position.RotationEnum.BACK)) {
                        // With FRONT or BACK rotation the y difference feeds PlaneOffset and the z
                        // difference feeds DepthOffset; the locals start from the cloned values so
                        // any plane side other than the three tested keeps them.
                        DepthOffset = _CopyPostion_Clone.DepthOffset;
                        PlaneOffset = _CopyPostion_Clone.PlaneOffset;
                        if (this.MyBeam.Position.Rotation == Position.RotationEnum.BACK) {
                            if (this.MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                DepthOffset = _CopyPostion_Clone.DepthOffset - this.MyBeam.Position.DepthOffset;
                                PlaneOffset = -this.MyBeam.Position.PlaneOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                                DepthOffset = -this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset + this.MyBeam.Position.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                                DepthOffset = -this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset - this.MyBeam.Position.PlaneOffset;
                            }

                            this.MyBeam.Position.DepthOffset = DepthOffset;
                            this.MyBeam.Position.PlaneOffset = PlaneOffset;

                            // For BEHIND depth the offset is mirrored about the original: -d +
                            // 2×orig. BACK, RIGHT plane, BEHIND, original depth 10, z difference
                            // 20 gives d = -10, then 10 + 20 = 30.
                            if (this.MyBeam.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.MyBeam.Position.DepthOffset = -1.0 * this.MyBeam.Position.DepthOffset + (2.0 * _CopyPostion_Clone.DepthOffset);
                            }
                        } else if (this.MyBeam.Position.Rotation == Position.RotationEnum.FRONT) {
                            if (this.MyBeam.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                DepthOffset = _CopyPostion_Clone.DepthOffset + this.MyBeam.Position.DepthOffset;
                                PlaneOffset = this.MyBeam.Position.PlaneOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.RIGHT) {
                                DepthOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset - this.MyBeam.Position.PlaneOffset;
                            } else if (this.MyBeam.Position.Plane == Position.PlaneEnum.LEFT) {
                                DepthOffset = this.MyBeam.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset + this.MyBeam.Position.PlaneOffset;
                            }

                            this.MyBeam.Position.DepthOffset = DepthOffset;
                            this.MyBeam.Position.PlaneOffset = PlaneOffset;
                            if (this.MyBeam.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.MyBeam.Position.DepthOffset = -1.0 * this.MyBeam.Position.DepthOffset + (2.0 * _CopyPostion_Clone.DepthOffset);
                            }
                        }
                    }

                    // Each reset restores one original offset; with both check boxes set, neither
                    // line runs and both computed offsets stay.
                    if (ResetDepth && !ResetPlane) {
                        this.MyBeam.Position.DepthOffset = _CopyPostion_Clone.DepthOffset;
                    }

                    if (ResetPlane && !ResetDepth) {
                        this.MyBeam.Position.PlaneOffset = _CopyPostion_Clone.PlaneOffset;
                    }

                    // Modify is only reached for beams whose section position was read; a failure
                    // with an empty TYPE report property sets nonTeklaPartFound.
                    if (!this.MyBeam.Modify()) {
                        string TempS = String.Empty;
                        this.MyBeam.GetReportProperty("TYPE", ref TempS);
                        if (TempS == String.Empty) {
                            this.nonTeklaPartFound = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the section-position rules of the beam overload to breps, with the same formulas
        /// and reset options and the same skip when a SECPOS report property cannot be read.
        /// </summary>
        private void StartSectionPosition(List<Brep> List_B) {
            bool ResetDepth = false;
            bool ResetPlane = false;
            if (this.comboBox3.SelectedIndex == 1) {
                if (this.checkBox8.Checked) {
                    ResetDepth = true;
                }
                if (this.checkBox3.Checked) {
                    ResetPlane = true;
                }
            }

            for (int i = 0; i < List_B.Count; i++) {
                // The current brep is kept in the brep field as the beam version keeps MyBeam.
                this.brep = List_B[i];

                CoordinateSystem CoorSrt = this.brep.GetCoordinateSystem();

                double _SecPosX = 0.0, _SecPosY = 0.0, _SecPosZ = 0.0;
                if (this.brep.GetReportProperty("SECPOSX", ref _SecPosX) &&
                        this.brep.GetReportProperty("SECPOSY", ref _SecPosY) &&
                        this.brep.GetReportProperty("SECPOSZ", ref _SecPosZ)) {
                    Position _CopyPostion_Clone = this.ClonePosition(this.brep.Position);

                    cs_net_lib.SetPlane setplane = new cs_net_lib.SetPlane(model);
                
                    Point STPoint = new Point(_SecPosX, _SecPosY, _SecPosZ);
                    setplane.AddPoints(new Point[] { STPoint, this.brep.StartPoint, this.brep.EndPoint });
                    setplane.Begin(CoorSrt);

                    STPoint.X = this.brep.StartPoint.X;
                    Point TempP = new Point(this.brep.StartPoint.X, STPoint.Y, STPoint.Z);
                    Point TempP2 = new Point(this.brep.EndPoint.X, STPoint.Y, STPoint.Z);

                    this.brep.Position.PlaneOffset = this.brep.StartPoint.Y - TempP.Y;
                    this.brep.Position.DepthOffset = this.brep.StartPoint.Z - TempP.Z;

                    setplane.AddPoints(new Point[] { TempP, TempP2 });
                    setplane.End();

                    if (this.comboBox3.SelectedIndex == 0) {
                        this.brep.StartPoint = new Point(TempP);
                        this.brep.EndPoint = new Point(TempP2);
                    }

                    double PlaneOffset;
                    double DepthOffset;

                    if ((this.brep.Position.Rotation == Position.RotationEnum.TOP) || (this.brep.Position.Rotation == Position.RotationEnum.BELOW)) {
                        PlaneOffset = this.brep.Position.PlaneOffset;
                        if (this.brep.Position.Rotation == Position.RotationEnum.BELOW) {
                            if (this.brep.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                this.brep.Position.PlaneOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.RIGHT) {
                                this.brep.Position.PlaneOffset = -this.brep.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.LEFT) {
                                this.brep.Position.PlaneOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            }

                            this.brep.Position.DepthOffset = PlaneOffset;
                            if (this.brep.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.brep.Position.DepthOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.brep.Position.Depth == Position.DepthEnum.FRONT) {
                                this.brep.Position.DepthOffset = -1.0 * this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.brep.Position.Depth == Position.DepthEnum.MIDDLE) {
                                this.brep.Position.DepthOffset = -this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            }
                        } else if (this.brep.Position.Rotation == Position.RotationEnum.TOP) {
                            if (this.brep.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                this.brep.Position.PlaneOffset = -this.brep.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.RIGHT) {
                                this.brep.Position.PlaneOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.LEFT) {
                                this.brep.Position.PlaneOffset = -this.brep.Position.DepthOffset + _CopyPostion_Clone.PlaneOffset;
                            }

                            this.brep.Position.DepthOffset = PlaneOffset;
                            if (this.brep.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.brep.Position.DepthOffset = -this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.brep.Position.Depth == Position.DepthEnum.FRONT) {
                                this.brep.Position.DepthOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            } else if (this.brep.Position.Depth == Position.DepthEnum.MIDDLE) {
                                this.brep.Position.DepthOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                            }
                        }
                    } else if ((this.brep.Position.Rotation == Position.RotationEnum.FRONT) || (this.brep.Position.Rotation == Position.RotationEnum.BACK)) {
                        DepthOffset = _CopyPostion_Clone.DepthOffset;
                        PlaneOffset = _CopyPostion_Clone.PlaneOffset;
                        if (this.brep.Position.Rotation == Position.RotationEnum.BACK) {
                            if (this.brep.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                DepthOffset = _CopyPostion_Clone.DepthOffset - this.brep.Position.DepthOffset;
                                PlaneOffset = -this.brep.Position.PlaneOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.RIGHT) {
                                DepthOffset = -this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset + this.brep.Position.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.LEFT) {
                                DepthOffset = -this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset - this.brep.Position.PlaneOffset;
                            }

                            this.brep.Position.DepthOffset = DepthOffset;
                            this.brep.Position.PlaneOffset = PlaneOffset;

                            if (this.brep.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.brep.Position.DepthOffset = -1.0 * this.brep.Position.DepthOffset + (2.0 * _CopyPostion_Clone.DepthOffset);
                            }
                        } else if (this.brep.Position.Rotation == Position.RotationEnum.FRONT) {
                            if (this.brep.Position.Plane == Position.PlaneEnum.MIDDLE) {
                                DepthOffset = _CopyPostion_Clone.DepthOffset + this.brep.Position.DepthOffset;
                                PlaneOffset = this.brep.Position.PlaneOffset + _CopyPostion_Clone.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.RIGHT) {
                                DepthOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset - this.brep.Position.PlaneOffset;
                            } else if (this.brep.Position.Plane == Position.PlaneEnum.LEFT) {
                                DepthOffset = this.brep.Position.DepthOffset + _CopyPostion_Clone.DepthOffset;
                                PlaneOffset = PlaneOffset + this.brep.Position.PlaneOffset;
                            }

                            this.brep.Position.DepthOffset = DepthOffset;
                            this.brep.Position.PlaneOffset = PlaneOffset;
                            if (this.brep.Position.Depth == Position.DepthEnum.BEHIND) {
                                this.brep.Position.DepthOffset = -1.0 * this.brep.Position.DepthOffset + (2.0 * _CopyPostion_Clone.DepthOffset);
                            }
                        }
                    }

                    if (ResetDepth && !ResetPlane) {
                        this.brep.Position.DepthOffset = _CopyPostion_Clone.DepthOffset;
                    }

                    if (ResetPlane && !ResetDepth) {
                        this.brep.Position.PlaneOffset = _CopyPostion_Clone.PlaneOffset;
                    }

                    if (!this.brep.Modify()) {
                        string TempS = String.Empty;
                        this.brep.GetReportProperty("TYPE", ref TempS);
                        if (TempS == String.Empty) {
                            this.nonTeklaPartFound = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting SelectedIndex to 0 raises the change handlers, which disable the advanced and
        /// keep-points check boxes; checkBox15 and checkBox14 start checked.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            this.comboBox1.SelectedIndex = 0;
            this.comboBox3.SelectedIndex = 0;
            this.comboBox4.SelectedIndex = 0;
            this.checkBox15.CheckState = CheckState.Checked;
            this.checkBox14.Checked = true;
        }

        /// <summary>
        /// Index 0 disables the three advanced check boxes, and any other index enables them;
        /// StartFlip only reads them in index 1, so their state has no effect while they are
        /// disabled.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            int _SIndex = this.comboBox1.SelectedIndex;

            if (_SIndex == 0) {
                this.checkBox5.Enabled = false;
                this.checkBox6.Enabled = false;
                this.checkBox7.Enabled = false;
                return;
            } else {
                this.checkBox5.Enabled = true;
            }
            this.checkBox6.Enabled = true;
            this.checkBox7.Enabled = true;
        }

        /// <summary>
        /// The two keep-offset check boxes are enabled only for index 1, the only index in which
        /// StartSectionPosition reads them.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e) {
            int _SIndex = this.comboBox3.SelectedIndex;

            if (_SIndex == 0) {
                this.checkBox8.Enabled = false;
                this.checkBox3.Enabled = false;
                return;
            }
            this.checkBox8.Enabled = true;
            this.checkBox3.Enabled = true;
        }

        /// <summary>
        /// Section position tab Apply: mode 1 sends beams and breps to StartSectionPosition and
        /// plates to StartFlip; checkBox11 chooses the current selection.
        /// </summary>
        private void button4_Click(object sender, EventArgs e) {
            this.RunTool(1, this.checkBox11.Checked);
        }

        /// <summary>
        /// Inserts three 50*50 beams from the global origin along the default x, y and z axes,
        /// 4000, 2000 and 1200 long, each with a SKETCH_LINE user property, then commits.
        /// </summary>
        private void DrawLineSegment() {
            CoordinateSystem origin = new CoordinateSystem();
            Vector DirectionZ = origin.AxisX.Cross(origin.AxisY);

            origin.AxisX.Normalize(4000.0);
            origin.AxisY.Normalize(2000.0);
            DirectionZ.Normalize(1200.0);
            Point Px = new Point(origin.Origin + origin.AxisX);
            Point Py = new Point(origin.Origin + origin.AxisY);
            Point Pz = new Point(origin.Origin + DirectionZ);

            Beam beam1 = new Beam(origin.Origin, Px);
            beam1.Profile.ProfileString = "50*50";
            beam1.Material.MaterialString = "Steel_Undefined";
            beam1.Class = "18";
            beam1.SetUserProperty("SKETCH_LINE", 1);
            beam1.Insert();

            Beam beam2 = new Beam(origin.Origin, Py);
            beam2.Profile.ProfileString = "50*50";
            beam2.Material.MaterialString = "Steel_Undefined";
            beam2.Class = "20";
            beam2.SetUserProperty("SKETCH_LINE", 1);
            beam2.Insert();

            Beam beam3 = new Beam(origin.Origin, Pz);
            beam3.Profile.ProfileString = "50*50";
            beam3.Material.MaterialString = "Steel_Undefined";
            beam3.Class = "3";
            beam3.SetUserProperty("SKETCH_LINE", 1);
            beam3.Insert();

            model.CommitChanges();
        }

        /// <summary>
        /// Same as the overload above, but the three beams start at p; Normalize scales each axis
        /// vector to the given length before it is added to p.
        /// </summary>
        private void DrawLineSegment(Point p) {
            CoordinateSystem origin = new CoordinateSystem();
            Vector DirectionZ = origin.AxisX.Cross(origin.AxisY);

            origin.AxisX.Normalize(4000.0);
            origin.AxisY.Normalize(2000.0);
            DirectionZ.Normalize(1200.0);
            Point Px = new Point(p + origin.AxisX);
            Point Py = new Point(p + origin.AxisY);
            Point Pz = new Point(p + DirectionZ);

            Beam beam1 = new Beam(p, Px);
            beam1.Profile.ProfileString = "50*50";
            beam1.Material.MaterialString = "Steel_Undefined";
            beam1.Class = "18";
            beam1.SetUserProperty("SKETCH_LINE", 1);
            beam1.Insert();

            Beam beam2 = new Beam(p, Py);
            beam2.Profile.ProfileString = "50*50";
            beam2.Material.MaterialString = "Steel_Undefined";
            beam2.Class = "20";
            beam2.SetUserProperty("SKETCH_LINE", 1);
            beam2.Insert();

            Beam beam3 = new Beam(p, Pz);
            beam3.Profile.ProfileString = "50*50";
            beam3.Material.MaterialString = "Steel_Undefined";
            beam3.Class = "3";
            beam3.SetUserProperty("SKETCH_LINE", 1);
            beam3.Insert();

            model.CommitChanges();
        }

        /// <summary>
        /// Copies the six position values into a new Position, so later changes to the part's
        /// Position leave these saved values intact.
        /// </summary>
        private Position ClonePosition(Position _Position) {
            return new Position() {
                Depth = _Position.Depth,
                Plane = _Position.Plane,
                Rotation = _Position.Rotation,
                PlaneOffset = _Position.PlaneOffset,
                DepthOffset = _Position.DepthOffset,
                RotationOffset = _Position.RotationOffset,
            };
        }

        /// <summary>
        /// Each tab has its own Close button, and all three close the form.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void button3_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Draws the coordinate system of each plate; the two true arguments make PickPlane use the
        /// selection, or pick when nothing is selected.
        /// </summary>
        private void button7_Click(object sender, EventArgs e) {
            this.PickPlane(delegate(List<ContourPlate> _List) {
                showGlobalAxisByPlate(_List);
                return true;
            }, true, true);
        }

        /// <summary>
        /// checkBox14 only matters for Reverse normal and Next first point, the two cases that pass
        /// its value to PickPlane.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.comboBox4.SelectedIndex == 4 || this.comboBox4.SelectedIndex == 0) {
                this.checkBox14.Enabled = true;
            } else {
                this.checkBox14.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the plate operation chosen in comboBox4. FlipDepth is read before picking starts,
        /// so a callback that runs later on a picking thread uses the value from the moment of the
        /// click. Cases 1 and 2 take a list and one reference plate; case 3 also picks two points.
        /// </summary>
        private void button6_Click(object sender, EventArgs e) {
            bool FlipDepth = this.checkBox15.Checked;
            int MyFunction = this.comboBox4.SelectedIndex;

            switch (MyFunction) {
                case 0:
                    // Reverse normal: every listed plate is reversed once, then views are redrawn
                    // and plate axes drawn.
                    this.PickPlane(delegate(List<ContourPlate> _List) {
                        showReverseNormal(_List, FlipDepth);
                        DrawBaseMark(_List);
                        return true;
                    }, this.checkBox14.Checked);
                    break;
                case 1:
                    // Align to plate: each listed plate is reversed until its normal lines up with
                    // the reference plate's normal.
                    this.PickPlane(delegate(List<ContourPlate> _List, ContourPlate Plate) {
                        MyMarkSecondMark(_List, Plate, FlipDepth);
                        DrawBaseMark(_List);
                        return true;
                    });
                    break;
                case 2:
                    // Align and sort: after aligning, each plate's contour is rotated to start at
                    // its lowest point in the reference plate's coordinate system.
                    this.PickPlane(delegate(List<ContourPlate> _List, ContourPlate Plate) {
                        MyMarkSecondMark(_List, Plate, FlipDepth);
                        ReSortPoints(_List, Plate);
                        DrawBaseMark(_List);
                        return true;
                    });
                    break;
                case 3:
                    // Pick edge: the plate list is gathered first, then a plate and two points are
                    // picked, and only then do the sort and alignment run.
                    this.PickPlane(delegate(List<ContourPlate> _List) {
                        this.TransformPickPoint(delegate(ContourPlate Plate, Point _Point, Point SecP) {
                            FirstPointSortingMark(Plate, _Point, SecP, FlipDepth);
                            MyMarkSecondMark(_List, Plate, FlipDepth);
                            ReSortPoints(_List, Plate);
                            DrawBaseMark(_List);
                            return true;
                        });
                        return true;
                    }, true, true);
                    break;
                case 4:
                    // Next first point: each plate's contour is rotated by one place.
                    this.PickPlane(delegate(List<ContourPlate> _List) {
                        MarkTo1(_List);
                        DrawBaseMark(_List);
                        return true;
                    }, this.checkBox14.Checked);
                    break;
                default:
                    break;
            }

            // Commit runs when PickPlane returns; on the paths that pick interactively, the plate
            // changes are made later on the thread started by PickPlates or PickPlate.
            model.CommitChanges();
        }

        /// <summary>
        /// Picks parts on a new thread, keeps only contour plates and calls f with them on that
        /// same thread; the method returns as soon as the thread starts. An exception from picking
        /// or from f ends the thread with no message.
        /// </summary>
        private void PickPlates(Func<List<ContourPlate>, bool> f) {
            ThreadStart _PickThread = () => {
                try {
                    Picker TempPicker = new Picker();
                    ModelObjectEnumerator TempSelections = TempPicker.PickObjects(Picker.PickObjectsEnum.PICK_N_PARTS, this.localization.GetText("SelectErectionPlates"));
                    List<ContourPlate> TempList = new List<ContourPlate>();
                    while (TempSelections.MoveNext()) {
                        ContourPlate Plate = TempSelections.Current as ContourPlate;
                        if (Plate != null) {
                            TempList.Add(Plate);
                        }
                    }

                    f.Invoke(TempList);
                } catch (Exception ex) {
                    ex.ToString();
                }
            };

            new Thread(_PickThread).Start();
        }

        /// <summary>
        /// With Picked set, selected plates are passed to the callback at once; with none selected,
        /// DrawAxis decides between an interactive pick and a message. With Picked cleared, plates
        /// are always picked.
        /// </summary>
        private void PickPlane(Func<List<ContourPlate>, bool> _List, bool Picked, bool DrawAxis = false) {
            if (Picked) {
                List<ContourPlate> TempList = GetSelectedPlates();
                if (TempList.Count != 0) {
                    _List.Invoke(TempList);
                    return;
                }

                if (DrawAxis) {
                    this.PickPlates(_List);
                    return;
                }

                MessageBox.Show(this.localization.GetText("SelectObjects"));
                return;
            }

            this.PickPlates(_List);
        }

        /// <summary>
        /// The reference plate is always picked interactively. The plate list comes from the
        /// selection or, when nothing is selected, from a pick that runs before the reference pick,
        /// and the callback gets both.
        /// </summary>
        private void PickPlane(Func<List<ContourPlate>, ContourPlate, bool> _List) {
            List<ContourPlate> TempList = GetSelectedPlates();

            if (TempList.Count == 0) {
                this.PickPlates(delegate(List<ContourPlate> _PickedList) {
                    this.PickPlate(delegate(ContourPlate Plate) {
                        // A picked part that is not a contour plate arrives as null; the message
                        // text is looked up by that key, and the callback is not called.
                        if (Plate == null) {
                            MessageBox.Show(this.localization.GetText("请选择一个板件"));
                        } else {
                            _List.Invoke(_PickedList, Plate);
                        }
                        return true;
                    });
                    return true;
                });
                return;
            }

            this.PickPlate(delegate(ContourPlate Plate) {
                if (Plate == null) {
                    MessageBox.Show(this.localization.GetText("请选择一个板件"));
                } else {
                    _List.Invoke(TempList, Plate);
                }
                return true;
            });
        }

        /// <summary>
        /// Keeps only contour plates from the current selection; other selected objects are dropped
        /// and an empty selection gives an empty list.
        /// </summary>
        private static List<ContourPlate> GetSelectedPlates() {
            ModelObjectEnumerator TempSelections = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
            List<ContourPlate> TempList = new List<ContourPlate>();

            while (TempSelections.MoveNext()) {
                ContourPlate Plate = TempSelections.Current as ContourPlate;
                if (Plate != null) {
                    TempList.Add(Plate);
                }
            }

            return TempList;
        }

        /// <summary>
        /// Picks one part on a new thread and passes it to f as a ContourPlate, or null when the
        /// picked part is another type.
        /// </summary>
        private void PickPlate(Func<ContourPlate, bool> f) {
            ThreadStart _PickThread = () => {
                try {
                    Picker _Picker = new Picker();
                    ContourPlate TempCP = _Picker.PickObject(Picker.PickObjectEnum.PICK_ONE_PART, this.localization.GetText("SelectErectionPlate")) as ContourPlate;
                    f.Invoke(TempCP);
                } catch (Exception ex) {
                    ex.ToString();
                }
            };

            new Thread(_PickThread).Start();
        }

        /// <summary>
        /// Picks a plate, then a first and a second point, in that order on one new thread, and
        /// passes all three to f; a non-plate pick passes null for the plate.
        /// </summary>
        private void TransformPickPoint(Func<ContourPlate, Point, Point, bool> f) {
            ThreadStart _TransformsThread = () => {
                try {
                    Picker _Picker = new Picker();
                    var TempCP = _Picker.PickObject(Picker.PickObjectEnum.PICK_ONE_PART, localization.GetText("SelectErectionPlate")) as ContourPlate;
                    var TempP = _Picker.PickPoint();
                    var TempP2 = _Picker.PickPoint();

                    f.Invoke(TempCP, TempP, TempP2);
                } catch (Exception ex) {
                    ex.ToString();
                }
            };

            new Thread(_TransformsThread).Start();
        }

        /// <summary>
        /// Reorders the plate's contour so it starts at the corner nearest the first picked point
        /// and runs along the edge that best matches the line towards the second point. The contour
        /// is either rotated or reversed, then the plate's x axis is checked against the picked
        /// line and reversed once more if it points the other way.
        /// </summary>
        private static void FirstPointSortingMark(ContourPlate MyPlate, Point FirstP, Point SecP, bool FlipDepth) {
            cs_net_lib.SetPlane setplane = new cs_net_lib.SetPlane(model);
            setplane.AddPoints(new Point[] { FirstP, SecP });
            setplane.Begin(MyPlate.GetCoordinateSystem());
            // Select reloads the plate from the model after Begin, so the contour read below is
            // what the model holds at this point.
            MyPlate.Select();

            ArrayList myPoint = MyPlate.Contour.ContourPoints;
            List<Point> List_Point = new List<Point>();
            int FirstIndex = 0;
            double MinDistance = double.MaxValue;

            // Finds the contour point nearest FirstP; LE lets a later point at an equal distance
            // replace an earlier one.
            for (int i = 0; i < myPoint.Count; i++) {
                ContourPoint CP = (ContourPoint)myPoint[i];
                List_Point.Add(new Point(CP.X, CP.Y, CP.Z));
                double Dist = Distance.PointToPoint(CP, FirstP);
                if (cs_net_lib.Compare.LE(Dist, MinDistance)) {
                    MinDistance = Dist;
                    FirstIndex = i;
                }
            }

            // The picked line runs from the nearest contour corner, not from FirstP, towards SecP.
            LineSegment PickedLine = new LineSegment(new Point(List_Point[FirstIndex]), new Point(SecP));
            setplane.AddLineSegment(new LineSegment[] { PickedLine });

            double MinAngle = double.MaxValue;
            double MinLineDistance = double.MaxValue;
            int StartIndex = 0;
            int EndIndex = 0;

            // Each edge joins point i to point i + 1, and the last edge wraps to point 0, so a
            // contour of n points has n edges.
            for (int i = 0; i < List_Point.Count; i++) {
                LineSegment Edge = new LineSegment(List_Point[i], List_Point[(i + 1) % List_Point.Count]);
                double Angle = cs_net_lib.Extensions.Extensions.ToDegree(PickedLine.GetDirectionVector().GetAngleBetween(Edge.GetDirectionVector()));
                // Angles of 90 degrees or more are folded to 180 less the angle, so an edge scores
                // the same in either direction. Only the line it lies on counts.
                Angle = cs_net_lib.Compare.GE(Angle, 90.0) ? 180.0 - Angle : Angle;
                double LineDistance = cs_net_lib.Geo.GetDistanceBetweenTwoLineSegments2D(PickedLine, Edge);
                // An edge replaces the best so far only if it is no farther and no more steeply
                // angled, so both distance and angle must match or improve at once.
                if (cs_net_lib.Compare.LE(LineDistance, MinLineDistance) && cs_net_lib.Compare.LE(Angle, MinAngle)) {
                    MinAngle = Angle;
                    MinLineDistance = LineDistance;
                    StartIndex = i;
                    EndIndex = (i + 1) % List_Point.Count;
                }
            }

            // When the chosen edge starts at the nearest corner, the contour is rotated to begin
            // there and keeps its direction: with four points and StartIndex 2 the new order is
            // 2,3,0,1.
            if (StartIndex == FirstIndex) {
                MyPlate.Contour.ContourPoints = new ArrayList();
                for (int i = 0; i < myPoint.Count; i++) {
                    MyPlate.Contour.ContourPoints.Add(myPoint[(i + StartIndex) % myPoint.Count]);
                }
            } else {
                // Otherwise the order is reversed so it begins at EndIndex: with five points and
                // EndIndex 2 the new order is 2,1,0,4,3.
                MyPlate.Contour.ContourPoints = new ArrayList();
                for (int i = EndIndex; i >= 0; i--) {
                    MyPlate.Contour.ContourPoints.Add(myPoint[i]);
                }
                for (int i = myPoint.Count - 1; i > EndIndex; i--) {
                    MyPlate.Contour.ContourPoints.Add(myPoint[i]);
                }

                // Only the reversing branch may flip the depth; BEHIND becomes FRONT and every
                // other value becomes BEHIND.
                if (FlipDepth) {
                    if (MyPlate.Position.Depth == Position.DepthEnum.BEHIND) {
                        MyPlate.Position.Depth = Position.DepthEnum.FRONT;
                    } else {
                        MyPlate.Position.Depth = Position.DepthEnum.BEHIND;
                    }
                }
            }

            // The plate is written before End and before the axis check, because the check reads
            // the plate's new coordinate system.
            MyPlate.Modify();
            setplane.End();

            setplane.Begin(MyPlate.GetCoordinateSystem());
            MyPlate.Select();
            Vector PlateAxisX = MyPlate.GetCoordinateSystem().AxisX;
            double PlateAngle = cs_net_lib.Extensions.Extensions.ToDegree(PickedLine.GetDirectionVector().GetAngleBetween(PlateAxisX));
            // A plate x axis within 5 degrees of the reverse of the picked line means the plate
            // still runs against the pick. The plate is then reversed once more through
            // ReverseNormalByFirstPoint.
            if (cs_net_lib.Compare.GE(PlateAngle, 175.0) && cs_net_lib.Compare.LE(PlateAngle, 185.0)) {
                ReverseNormalByFirstPoint(MyPlate, FlipDepth);
            }

            setplane.End();
        }

        /// <summary>
        /// Redraws every visible view first so the axes drawn afterwards are not covered by a
        /// redraw.
        /// </summary>
        private static void DrawBaseMark(List<ContourPlate> List_P) {
            var uiView = ViewHandler.GetVisibleViews();
            while (uiView.MoveNext()) {
                ViewHandler.RedrawView(uiView.Current);
            }

            showGlobalAxisByPlate(List_P);
        }

        private static void MarkTo1(List<ContourPlate> List_P) {
            for (int i = 0; i < List_P.Count; i++) {
                MarkTo1Mark(List_P[i]);
            }
        }

        /// <summary>
        /// Rotates the contour by one place so the second point becomes first: [A,B,C,D] becomes
        /// [B,C,D,A]; an empty contour adds nothing and never evaluates the modulo.
        /// </summary>
        private static void MarkTo1Mark(ContourPlate MyPlate) {
            MyPlate.Select();
            ArrayList myPoint = MyPlate.Contour.ContourPoints;
            int Shift = 1;

            MyPlate.Contour.ContourPoints = new ArrayList();
            for (var ii = 0; ii < myPoint.Count; ii++) {
                MyPlate.Contour.ContourPoints.Add(myPoint[(ii + Shift) % myPoint.Count]);
            }

            MyPlate.Modify();
        }

        /// <summary>
        /// Draws each plate's coordinate system in the model view through the helper library;
        /// nothing in the model is changed.
        /// </summary>
        private static void showGlobalAxisByPlate(List<ContourPlate> _List) {
            for (int i = 0; i < _List.Count; i++) {
                var cordinate = _List[i].GetCoordinateSystem();
                cs_net_lib.UI.DrawPlane(cordinate);
            }
        }

        /// <summary>
        /// Reverses each plate once, with no check of its current direction.
        /// </summary>
        private static void showReverseNormal(List<ContourPlate> _List, bool FlipDepth) {
            for (int i = 0; i < _List.Count; i++) {
                ReverseNormalByFirstPoint(_List[i], FlipDepth);
            }
        }

        /// <summary>
        /// Reverses the contour order and then rotates it to start at the last index, so the
        /// original first point stays first: [A,B,C,D] becomes [D,C,B,A] and then [A,D,C,B]. Depth
        /// is flipped when requested, and the plate is written by ResortPointsByFirst and again
        /// here.
        /// </summary>
        private static void ReverseNormalByFirstPoint(ContourPlate MyPlate, bool FlipDepth) {
            ArrayList myPoint = MyPlate.Contour.ContourPoints;
            myPoint.Reverse();

            ResortPointsByFirst(MyPlate, myPoint.Count - 1);

            if (FlipDepth) {
                if (MyPlate.Position.Depth == Position.DepthEnum.BEHIND) {
                    MyPlate.Position.Depth = Position.DepthEnum.FRONT;
                } else {
                    MyPlate.Position.Depth = Position.DepthEnum.BEHIND;
                }
            }

            MyPlate.Modify();
        }

        /// <summary>
        /// Compares each plate's normal, the cross product of its x and y axes, with the reference
        /// plate's normal. A plate whose angle compares equal to zero is left alone; otherwise it
        /// is reversed, and the test repeats, at most once per contour point.
        /// </summary>
        private static void MyMarkSecondMark(List<ContourPlate> List_P, ContourPlate Plate, bool FlipDepth) {
            CoordinateSystem CoorA = Plate.GetCoordinateSystem();
            Point originCoor = CoorA.Origin;
            Vector aVector = Plate.GetCoordinateSystem().AxisX;
            Vector cVector = Plate.GetCoordinateSystem().AxisY;
            Vector dVector = Vector.Cross(aVector, cVector);

            for (int i = 0; i < List_P.Count; i++) {
                for (int ii = 0; ii < List_P[i].Contour.ContourPoints.Count; ii++) {
                    var tempPlateBx = List_P[i];
                    var tempPlateBxC = tempPlateBx.GetCoordinateSystem().Origin;
                    var tempPlateBxA = tempPlateBx.GetCoordinateSystem().AxisX;
                    var tempPlateBxB = tempPlateBx.GetCoordinateSystem().AxisY;
                    var tempPlateBxD = Vector.Cross(tempPlateBxA, tempPlateBxB);

                    // The angle is measured between two lines, each from a plate origin along its
                    // normal; the coordinate system is read again on every pass so a reversal made
                    // in the previous pass is seen.
                    if (cs_net_lib.Compare.EQ(cs_net_lib.Geo.VectorAngle(originCoor, originCoor + dVector, tempPlateBxC,
								tempPlateBxC + tempPlateBxD), 0.0)) {
                        break;
                    }

                    ReverseNormalByFirstPoint(tempPlateBx, FlipDepth);
                }
            }
        }

        /// <summary>
        /// Rotates each listed plate so its first point is chosen in the reference plate's
        /// coordinate system, which makes the starting corner the same for all of them.
        /// </summary>
        private static void ReSortPoints(List<ContourPlate> _List, ContourPlate MyPlate) {
            for (int i = 0; i < _List.Count; i++) {
                ReSortPointsFirst(_List[i], MyPlate);
            }
        }

        /// <summary>
        /// Begin takes the reference plate's coordinate system, and both plates are selected again
        /// after it, so the X and Y compared below are read after Begin.
        /// </summary>
        private static void ReSortPointsFirst(ContourPlate CurPlate, ContourPlate MyPlate) {
            cs_net_lib.SetPlane setplane = new cs_net_lib.SetPlane(model);
            CoordinateSystem MyPlateCoor = MyPlate.GetCoordinateSystem();
            setplane.Begin(MyPlateCoor);
            CurPlate.Select();
            MyPlate.Select();

            ArrayList List_Point = CurPlate.Contour.ContourPoints;

            int Index = 0;

            // A point replaces the current best only when it is no greater in both X and Y. With
            // (0,10), (5,0) and (0,0), the best stays at index 0, rejects (5,0), then moves to
            // index 2 because 0 ≤ 0 and 0 ≤ 10.
            for (int _FirstX = 0; (_FirstX < List_Point.Count); _FirstX++) {
                ContourPoint Candidate = (ContourPoint)List_Point[_FirstX];
                ContourPoint Best = (ContourPoint)List_Point[Index];

                if (cs_net_lib.Compare.LE(Candidate.X, Best.X) && cs_net_lib.Compare.LE(Candidate.Y, Best.Y)) {
                    Index = _FirstX;
                }
            }

            ResortPointsByFirst(CurPlate, Index);
            setplane.End();
        }

        /// <summary>
        /// Rotates the contour so index _FirstX comes first, keeping the cyclic order: four points
        /// with _FirstX 2 give C,D,A,B. A _FirstX of 0 keeps the order, and the plate is written in
        /// every case.
        /// </summary>
        private static void ResortPointsByFirst(ContourPlate CurPlate, int _FirstX) {
            ArrayList data = CurPlate.Contour.ContourPoints;
            CurPlate.Contour.ContourPoints = new ArrayList();

            for (int i = _FirstX; i < data.Count; i++) {
                CurPlate.Contour.ContourPoints.Add(data[i]);
            }

            for (int i = 0; i < _FirstX; i++) {
                CurPlate.Contour.ContourPoints.Add(data[i]);
            }

            CurPlate.Modify();
        }

        /// <summary>
        /// Standard form disposal: the designer components are disposed before the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds four tabs: Flip, Section position, Plates and About. The order of items in each
        /// combo box fixes the index values the handlers test, so adding or moving items changes
        /// which branch runs. Only combo boxes and check boxes get attribute names, types and bound
        /// properties; other controls get null.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.button5 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.button4 = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.saveLoad1 = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // button5
            // 
            this.structuresExtender.SetAttributeName(this.button5, null);
            this.structuresExtender.SetAttributeTypeName(this.button5, null);
            this.structuresExtender.SetBindPropertyName(this.button5, null);
            this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button5.Location = new System.Drawing.Point(15, 143);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(90, 30);
            this.button5.TabIndex = 0;
            this.button5.Text = "Flip";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // tabControl1
            // 
            this.structuresExtender.SetAttributeName(this.tabControl1, null);
            this.structuresExtender.SetAttributeTypeName(this.tabControl1, null);
            this.structuresExtender.SetBindPropertyName(this.tabControl1, null);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 48);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(463, 205);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.structuresExtender.SetAttributeName(this.tabPage1, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage1, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage1, null);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.comboBox1);
            this.tabPage1.Controls.Add(this.checkBox9);
            this.tabPage1.Controls.Add(this.checkBox7);
            this.tabPage1.Controls.Add(this.checkBox6);
            this.tabPage1.Controls.Add(this.checkBox5);
            this.tabPage1.Controls.Add(this.button5);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(455, 179);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Flip";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.structuresExtender.SetAttributeName(this.button2, null);
            this.structuresExtender.SetAttributeTypeName(this.button2, null);
            this.structuresExtender.SetBindPropertyName(this.button2, null);
            this.button2.Location = new System.Drawing.Point(351, 143);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 30);
            this.button2.TabIndex = 9;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label4
            // 
            this.structuresExtender.SetAttributeName(this.label4, null);
            this.structuresExtender.SetAttributeTypeName(this.label4, null);
            this.label4.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label4, null);
            this.label4.Location = new System.Drawing.Point(10, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Flip type:";
            // 
            // comboBox1
            // 
            this.structuresExtender.SetAttributeName(this.comboBox1, "comboBox1");
            this.structuresExtender.SetAttributeTypeName(this.comboBox1, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBox1, "SelectedIndex");
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Standard",
            "Advanced"});
            this.comboBox1.Location = new System.Drawing.Point(145, 17);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // checkBox9
            // 
            this.structuresExtender.SetAttributeName(this.checkBox9, "checkBox9");
            this.structuresExtender.SetAttributeTypeName(this.checkBox9, "Integer");
            this.checkBox9.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox9, "Checked");
            this.checkBox9.Location = new System.Drawing.Point(15, 115);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(164, 17);
            this.checkBox9.TabIndex = 6;
            this.checkBox9.Text = "Use selected objects";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.structuresExtender.SetAttributeName(this.checkBox7, "checkBox7");
            this.structuresExtender.SetAttributeTypeName(this.checkBox7, "Integer");
            this.checkBox7.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox7, "Checked");
            this.checkBox7.Location = new System.Drawing.Point(145, 90);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(143, 17);
            this.checkBox7.TabIndex = 5;
            this.checkBox7.Text = "Keep end offsets";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.structuresExtender.SetAttributeName(this.checkBox6, "checkBox6");
            this.structuresExtender.SetAttributeTypeName(this.checkBox6, "Integer");
            this.checkBox6.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox6, "Checked");
            this.checkBox6.Location = new System.Drawing.Point(145, 67);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(124, 17);
            this.checkBox6.TabIndex = 4;
            this.checkBox6.Text = "Keep position";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.structuresExtender.SetAttributeName(this.checkBox5, "checkBox5");
            this.structuresExtender.SetAttributeTypeName(this.checkBox5, "Integer");
            this.checkBox5.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox5, "Checked");
            this.checkBox5.Location = new System.Drawing.Point(145, 44);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(105, 17);
            this.checkBox5.TabIndex = 3;
            this.checkBox5.Text = "Swap rotation";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.structuresExtender.SetAttributeName(this.tabPage2, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage2, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage2, null);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.comboBox3);
            this.tabPage2.Controls.Add(this.checkBox11);
            this.tabPage2.Controls.Add(this.checkBox3);
            this.tabPage2.Controls.Add(this.checkBox8);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(455, 179);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Section position";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.structuresExtender.SetAttributeName(this.button3, null);
            this.structuresExtender.SetAttributeTypeName(this.button3, null);
            this.structuresExtender.SetBindPropertyName(this.button3, null);
            this.button3.Location = new System.Drawing.Point(351, 143);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 30);
            this.button3.TabIndex = 10;
            this.button3.Text = "Close";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label5
            // 
            this.structuresExtender.SetAttributeName(this.label5, null);
            this.structuresExtender.SetAttributeTypeName(this.label5, null);
            this.label5.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label5, null);
            this.label5.Location = new System.Drawing.Point(10, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Mode:";
            // 
            // comboBox3
            // 
            this.structuresExtender.SetAttributeName(this.comboBox3, "comboBox3");
            this.structuresExtender.SetAttributeTypeName(this.comboBox3, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBox3, "SelectedIndex");
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "Move points",
            "Keep points"});
            this.comboBox3.Location = new System.Drawing.Point(145, 17);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(121, 21);
            this.comboBox3.TabIndex = 8;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // checkBox11
            // 
            this.structuresExtender.SetAttributeName(this.checkBox11, "checkBox11");
            this.structuresExtender.SetAttributeTypeName(this.checkBox11, "Integer");
            this.checkBox11.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox11, "Checked");
            this.checkBox11.Location = new System.Drawing.Point(15, 115);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(164, 17);
            this.checkBox11.TabIndex = 7;
            this.checkBox11.Text = "Use selected objects";
            this.checkBox11.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.structuresExtender.SetAttributeName(this.checkBox3, "checkBox3");
            this.structuresExtender.SetAttributeTypeName(this.checkBox3, "Integer");
            this.checkBox3.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox3, "Checked");
            this.checkBox3.Location = new System.Drawing.Point(145, 67);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(157, 17);
            this.checkBox3.TabIndex = 4;
            this.checkBox3.Text = "Keep plane offset";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.structuresExtender.SetAttributeName(this.checkBox8, "checkBox8");
            this.structuresExtender.SetAttributeTypeName(this.checkBox8, "Integer");
            this.checkBox8.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox8, "Checked");
            this.checkBox8.Location = new System.Drawing.Point(145, 44);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(157, 17);
            this.checkBox8.TabIndex = 3;
            this.checkBox8.Text = "Keep depth offset";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.structuresExtender.SetAttributeName(this.button4, null);
            this.structuresExtender.SetAttributeTypeName(this.button4, null);
            this.structuresExtender.SetBindPropertyName(this.button4, null);
            this.button4.Location = new System.Drawing.Point(15, 143);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(105, 30);
            this.button4.TabIndex = 0;
            this.button4.Text = "Apply";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // tabPage4
            // 
            this.structuresExtender.SetAttributeName(this.tabPage4, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage4, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage4, null);
            this.tabPage4.Controls.Add(this.checkBox14);
            this.tabPage4.Controls.Add(this.checkBox15);
            this.tabPage4.Controls.Add(this.comboBox4);
            this.tabPage4.Controls.Add(this.button1);
            this.tabPage4.Controls.Add(this.button6);
            this.tabPage4.Controls.Add(this.button7);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(455, 179);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Plates";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // checkBox14
            // 
            this.structuresExtender.SetAttributeName(this.checkBox14, "checkBox14");
            this.structuresExtender.SetAttributeTypeName(this.checkBox14, "Integer");
            this.checkBox14.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox14, "Checked");
            this.checkBox14.Location = new System.Drawing.Point(15, 115);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(164, 17);
            this.checkBox14.TabIndex = 10;
            this.checkBox14.Text = "Use selected objects";
            this.checkBox14.UseVisualStyleBackColor = true;
            // 
            // checkBox15
            // 
            this.structuresExtender.SetAttributeName(this.checkBox15, "checkBox15");
            this.structuresExtender.SetAttributeTypeName(this.checkBox15, "Integer");
            this.checkBox15.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBox15, "Checked");
            this.checkBox15.Location = new System.Drawing.Point(165, 56);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(130, 17);
            this.checkBox15.TabIndex = 9;
            this.checkBox15.Text = "Flip depth";
            this.checkBox15.UseVisualStyleBackColor = true;
            // 
            // comboBox4
            // 
            this.structuresExtender.SetAttributeName(this.comboBox4, "comboBox4");
            this.structuresExtender.SetAttributeTypeName(this.comboBox4, "Integer");
            this.structuresExtender.SetBindPropertyName(this.comboBox4, "SelectedIndex");
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Items.AddRange(new object[] {
            "Reverse normal",
            "Align to plate",
            "Align and sort",
            "Pick edge",
            "Next first point"});
            this.comboBox4.Location = new System.Drawing.Point(160, 29);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(145, 21);
            this.comboBox4.TabIndex = 8;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // button1
            // 
            this.structuresExtender.SetAttributeName(this.button1, null);
            this.structuresExtender.SetAttributeTypeName(this.button1, null);
            this.structuresExtender.SetBindPropertyName(this.button1, null);
            this.button1.Location = new System.Drawing.Point(351, 143);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 30);
            this.button1.TabIndex = 6;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button6
            // 
            this.structuresExtender.SetAttributeName(this.button6, null);
            this.structuresExtender.SetAttributeTypeName(this.button6, null);
            this.structuresExtender.SetBindPropertyName(this.button6, null);
            this.button6.Location = new System.Drawing.Point(15, 143);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(105, 30);
            this.button6.TabIndex = 5;
            this.button6.Text = "Apply";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.structuresExtender.SetAttributeName(this.button7, null);
            this.structuresExtender.SetAttributeTypeName(this.button7, null);
            this.structuresExtender.SetBindPropertyName(this.button7, null);
            this.button7.Location = new System.Drawing.Point(15, 20);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(105, 30);
            this.button7.TabIndex = 0;
            this.button7.Text = "Show axes";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // tabPage3
            // 
            this.structuresExtender.SetAttributeName(this.tabPage3, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage3, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage3, null);
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.pictureBox1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(455, 179);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "About";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.structuresExtender.SetAttributeName(this.label26, null);
            this.structuresExtender.SetAttributeTypeName(this.label26, null);
            this.label26.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label26, null);
            this.label26.Location = new System.Drawing.Point(172, 14);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(16, 13);
            this.label26.TabIndex = 5;
            this.label26.Text = "-";
            // 
            // label1
            // 
            this.structuresExtender.SetAttributeName(this.label1, null);
            this.structuresExtender.SetAttributeTypeName(this.label1, null);
            this.label1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label1, null);
            this.label1.Location = new System.Drawing.Point(93, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Version:";
            // 
            // label2
            // 
            this.structuresExtender.SetAttributeName(this.label2, null);
            this.structuresExtender.SetAttributeTypeName(this.label2, null);
            this.label2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label2, null);
            this.label2.Location = new System.Drawing.Point(35, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "ML029";
            // 
            // pictureBox1
            // 
            this.structuresExtender.SetAttributeName(this.pictureBox1, null);
            this.structuresExtender.SetAttributeTypeName(this.pictureBox1, null);
            this.structuresExtender.SetBindPropertyName(this.pictureBox1, null);
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(155, 155);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            this.structuresExtender.SetAttributeName(this.tableLayoutPanel, null);
            this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanel, null);
            this.structuresExtender.SetBindPropertyName(this.tableLayoutPanel, null);
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.tabControl1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.saveLoad1, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(469, 256);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // saveLoad1
            // 
            this.structuresExtender.SetAttributeName(this.saveLoad1, null);
            this.structuresExtender.SetAttributeTypeName(this.saveLoad1, null);
            this.saveLoad1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.saveLoad1, null);
            this.saveLoad1.Dock = System.Windows.Forms.DockStyle.Top;
            this.saveLoad1.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
            this.saveLoad1.HelpKeyword = "";
            this.saveLoad1.HelpUrl = "";
            this.saveLoad1.Location = new System.Drawing.Point(3, 3);
            this.saveLoad1.Name = "saveLoad1";
            this.saveLoad1.SaveAsText = "";
            this.saveLoad1.Size = new System.Drawing.Size(463, 39);
            this.saveLoad1.TabIndex = 2;
            this.saveLoad1.UserDefinedHelpFilePath = null;
            // 
            // Form1
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(469, 256);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(485, 295);
            this.MinimumSize = new System.Drawing.Size(479, 295);
            this.Name = "Form1";
            this.Text = "ZALVETIA Flip (ML029)";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds the designer components disposed in Dispose; it stays null unless the designer
        /// adds components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button button5;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage3;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private CheckBox checkBox7;
        private CheckBox checkBox6;
        private CheckBox checkBox5;
        private Label label26;
        private TabPage tabPage2;
        private Button button4;
        private CheckBox checkBox3;
        private CheckBox checkBox9;
        private CheckBox checkBox11;
        private HelpProvider helpProvider1;
        private TableLayoutPanel tableLayoutPanel;
        private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad1;
        private Label label4;
        private ComboBox comboBox1;
        private Label label5;
        private ComboBox comboBox3;
        private CheckBox checkBox8;
        private Button button2;
        private Button button3;
        private TabPage tabPage4;
        private Button button7;
        private ComboBox comboBox4;
        private Button button1;
        private Button button6;
        private CheckBox checkBox15;
        private CheckBox checkBox14;

        /// <summary>
        /// Signature of the delegate stored in closeDialogDelegate and invoked from the model exit
        /// event.
        /// </summary>
        public delegate void CloseDialog();
    }
}
