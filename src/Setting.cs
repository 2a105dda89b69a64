/*
 * Holds the program's settings in one shared instance reached through Instance. It has fixed
 * display colors, HTML color names, seven flags and the last file name. Only the flags and the
 * file name are saved to and loaded from a plain text file. That file has a header line and then
 * one value per line in a fixed order, so WriteSettingsFile and ReadSettingsFile must keep the
 * same sequence. The colors and HTML names are not stored in the file.
 */
using System;
using System.Drawing;
using System.IO;

namespace DecisionTableCreator
{
    public sealed class Setting : ISetting
    {
        #region Variables

        /// <summary>
        /// A relative path resolves against the current working directory, so where the file is
        /// read and written depends on where the program was started.
        /// </summary>
        const String FilenameSettings = "DTC.ini";

        /// <summary>
        /// Created eagerly when the type is initialized. The private constructor prevents other
        /// instances, so every caller of Instance shares the same values.
        /// </summary>
        static Setting instance = new Setting();

        /// <summary>
        /// All flags start false until ReadSettingsFile loads them or a setter changes them.
        /// </summary>
        bool autoAddTestCases, autoDeleteTestCases, autoFillCells,
            coloringActions, coloringConditions, displayMissingTestCase,
            equalTestCases;
        /// <summary>
        /// Colors are fixed in these initializers and exposed only through getters, so changing one
        /// means editing its default here.
        /// </summary>
        Color cellAnalysisColorBackground = Color.Orange;
        Color cellDefinedColorBackground = Color.White;
        Color cellDefinedColorForeground = Color.Black;
        Color cellIdleColorBackground = Color.Red;
        Color cellIdleColorForeground = Color.White;
        Color itemIdleColorBackground = Color.White;
        Color itemIdleColorForeground = Color.Black;
        Color itemSelectedColorBackground = Color.Yellow;
        Color itemSelectedColorForeground = Color.Blue;
        Color labelColorForeground = Color.Black;
        /// <summary>
        /// Empty until it is set or loaded. ReadSettingsFile stores null here if the file ends
        /// after the header, because ReadLine returns null at end of stream.
        /// </summary>
        String lastFileName = "";
        Color testCaseColorBackground = Color.DarkGray;
        Color testCaseColorForeground = Color.White;
        Color testCaseColorBackgroundExcluded = Color.LightSkyBlue;
        Color testCaseColorForegroundExcluded = Color.Black;

        #endregion

        #region Constructor

        Setting()
        {
            // HTML colors are named color strings. They get their defaults here and are never
            // written to or read from the settings file.
            HtmlCaptionActionColor = "DarkGray";
            HtmlCaptionConditionColor = "DarkGray";
            HtmlTestCaseShadeColor = "LightGrey";
            HtmlCellColor = "White";
        }

        #endregion

        #region Properties

        public static Setting Instance
        {
            get
            {
                return instance;
            }
        }

        public Color ColorBackgroundCellAnalysis
        {
            get
            {
                return this.cellAnalysisColorBackground;
            }
        }

        public Color ColorForegroundLabel
        {
            get
            {
                return this.labelColorForeground;
            }
        }

        public Color ColorBackgroundCellDefined
        {
            get
            {
                return this.cellDefinedColorBackground;
            }
        }

        public Color ColorBackgroundCellIdle
        {
            get
            {
                return this.cellIdleColorBackground;
            }
        }

        public Color ColorBackgroundItemIdle
        {
            get
            {
                return this.itemIdleColorBackground;
            }
        }

        public Color ColorBackgroundItemSelected
        {
            get
            {
                return this.itemSelectedColorBackground;
            }
        }

        public Color ColorForegroundCellDefined
        {
            get
            {
                return this.cellDefinedColorForeground;
            }
        }

        public Color ColorForegroundCellIdle
        {
            get
            {
                return this.cellIdleColorForeground;
            }
        }

        public Color ColorForegroundItemIdle
        {
            get
            {
                return this.itemIdleColorForeground;
            }
        }

        public Color ColorForegroundItemSelected
        {
            get
            {
                return this.itemSelectedColorForeground;
            }
        }

        /// <summary>
        /// The flag setters only change memory; the values persist only when WriteSettingsFile is
        /// called.
        /// </summary>
        public Boolean AutoAddTestCases
        {
            get
            {
                return this.autoAddTestCases;
            }
            set
            {
                this.autoAddTestCases = value;
            }
        }

        public Boolean AutoDeleteTestCases
        {
            get
            {
                return this.autoDeleteTestCases;
            }
            set
            {
                this.autoDeleteTestCases = value;
            }
        }

        public Boolean AutoFillCells
        {
            get
            {
                return this.autoFillCells;
            }
            set
            {
                this.autoFillCells = value;
            }
        }

        public String LastFileName
        {
            get
            {
                return this.lastFileName;
            }
            set
            {
                this.lastFileName = value;
            }
        }

        public Color ColorForegroundTestCase
        {
            get
            {
                return this.testCaseColorForeground;
            }
        }

        public Color ColorForegroundTestCaseExcluded
        {
            get
            {
                return this.testCaseColorForegroundExcluded;
            }
        }

        public Color ColorBackgroundTestCaseExcluded
        {
            get
            {
                return this.testCaseColorBackgroundExcluded;
            }
        }

        public Boolean ColoringActions
        {
            get
            {
                return this.coloringActions;
            }
            set
            {
                this.coloringActions = value;
            }
        }

        public Boolean ColoringConditions
        {
            get
            {
                return this.coloringConditions;
            }
            set
            {
                this.coloringConditions = value;
            }
        }

        public Color ColorBackgroundTestCase
        {
            get
            {
                return this.testCaseColorBackground;
            }
        }

        public String HtmlCaptionActionColor { get; set; }

        public String HtmlCaptionConditionColor { get; set; }

        public String HtmlTestCaseShadeColor { get; set; }

        public String HtmlCellColor { get; set; }

        public Boolean EqualTestCases
        {
            get
            {
                return this.equalTestCases;
            }
            set
            {
                this.equalTestCases = value;
            }
        }

        public Boolean DisplayMissingTestCase
        {
            get
            {
                return this.displayMissingTestCase;
            }
            set
            {
                this.displayMissingTestCase = value;
            }
        }

        #endregion

        /// <summary>
        /// File.CreateText replaces any existing file. Booleans are written through ToString as
        /// "True" or "False", the exact text ReadSettingsFile tests for. The order is the file
        /// name, then coloring actions, coloring conditions, equal test cases, auto add, auto
        /// delete, auto fill and display missing.
        /// </summary>
        public void WriteSettingsFile()
        {
            StreamWriter file = File.CreateText(FilenameSettings);

            file.WriteLine("Decision Table Creator settings");
            file.WriteLine(this.lastFileName);
            file.WriteLine(this.coloringActions);
            file.WriteLine(this.coloringConditions);
            file.WriteLine(this.equalTestCases);
            file.WriteLine(this.autoAddTestCases);
            file.WriteLine(this.autoDeleteTestCases);
            file.WriteLine(this.autoFillCells);
            file.WriteLine(this.displayMissingTestCase);

            file.Close();
        }

        /// <summary>
        /// If the file is absent, every value stays unchanged. Otherwise each line is read in the
        /// same order it was written. Any line other than exactly "True" sets its flag to false,
        /// and so does a missing line, because ReadLine returns null once the file runs out. A file
        /// holding only the header and a file name leaves all seven flags false.
        /// </summary>
        public void ReadSettingsFile()
        {
            if (File.Exists(FilenameSettings))
            {
                StreamReader file = File.OpenText(FilenameSettings);
                // The header line is read to advance the reader, but its content is never checked.
                String line = file.ReadLine();

                // The file name is taken exactly as stored, including an empty line.
                this.lastFileName = file.ReadLine();
                line = file.ReadLine();
                if (line == "True")
                {
                    this.coloringActions = true;
                }
                else
                {
                    this.coloringActions = false;
                }
                line = file.ReadLine();
                if (line == "True")
                {
                    this.coloringConditions = true;
                }
                else
                {
                    this.coloringConditions = false;
                }
                line = file.ReadLine();
                if (line == "True")
                {
                    this.equalTestCases = true;
                }
                else
                {
                    this.equalTestCases = false;
                }
                line = file.ReadLine();
                if (line == "True")
                {
                    this.autoAddTestCases = true;
                }
                else
                {
                    this.autoAddTestCases = false;
                }
                line = file.ReadLine();
                if (line == "True")
                {
                    this.autoDeleteTestCases = true;
                }
                else
                {
                    this.autoDeleteTestCases = false;
                }
                line = file.ReadLine();
                if (line == "True")
                {
                    this.autoFillCells = true;
                }
                else
                {
                    this.autoFillCells = false;
                }
                line = file.ReadLine();
                if (line == "True")
                {
                    this.displayMissingTestCase = true;
                }
                else
                {
                    this.displayMissingTestCase = false;
                }

                file.Close();
            }
        }
    }
}
