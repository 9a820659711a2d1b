using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ElveZa.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("ElveZa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Caption_Editor
        {
            get { return ResourceManager.GetString("Caption_Editor", resourceCulture); }
        }

        internal static string Caption_Samples
        {
            get { return ResourceManager.GetString("Caption_Samples", resourceCulture); }
        }

        internal static string ConditionColumn
        {
            get { return ResourceManager.GetString("ConditionColumn", resourceCulture); }
        }

        internal static string EditorForm_Caption
        {
            get { return ResourceManager.GetString("EditorForm_Caption", resourceCulture); }
        }

        internal static string Equilibrate
        {
            get { return ResourceManager.GetString("Equilibrate", resourceCulture); }
        }

        internal static string Error_Caption
        {
            get { return ResourceManager.GetString("Error_Caption", resourceCulture); }
        }

        internal static string Error_InjectionCount
        {
            get { return ResourceManager.GetString("Error_InjectionCount", resourceCulture); }
        }

        internal static string Error_InjectionVolume
        {
            get { return ResourceManager.GetString("Error_InjectionVolume", resourceCulture); }
        }

        internal static string Error_InvalidLocation
        {
            get { return ResourceManager.GetString("Error_InvalidLocation", resourceCulture); }
        }

        internal static string Error_Method
        {
            get { return ResourceManager.GetString("Error_Method", resourceCulture); }
        }

        internal static string Error_RunTime
        {
            get { return ResourceManager.GetString("Error_RunTime", resourceCulture); }
        }

        internal static string FontFamily
        {
            get { return ResourceManager.GetString("FontFamily", resourceCulture); }
        }

        internal static string FontSize
        {
            get { return ResourceManager.GetString("FontSize", resourceCulture); }
        }

        internal static string FontStyle
        {
            get { return ResourceManager.GetString("FontStyle", resourceCulture); }
        }

        internal static string LogViewer_Database
        {
            get { return ResourceManager.GetString("LogViewer_Database", resourceCulture); }
        }

        internal static string LogViewer_DescFontSize
        {
            get { return ResourceManager.GetString("LogViewer_DescFontSize", resourceCulture); }
        }

        internal static string LogViewer_RowFontStyle
        {
            get { return ResourceManager.GetString("LogViewer_RowFontStyle", resourceCulture); }
        }

        internal static string LogViewer_XmlFontFamily
        {
            get { return ResourceManager.GetString("LogViewer_XmlFontFamily", resourceCulture); }
        }

        internal static string LogViewer_XmlFontSize
        {
            get { return ResourceManager.GetString("LogViewer_XmlFontSize", resourceCulture); }
        }

        internal static string Menu_Configure
        {
            get { return ResourceManager.GetString("Menu_Configure", resourceCulture); }
        }

        internal static string Menu_EnableSampleList
        {
            get { return ResourceManager.GetString("Menu_EnableSampleList", resourceCulture); }
        }

        internal static string Menu_File
        {
            get { return ResourceManager.GetString("Menu_File", resourceCulture); }
        }

        internal static string Menu_FilePrintMethod
        {
            get { return ResourceManager.GetString("Menu_FilePrintMethod", resourceCulture); }
        }

        internal static string Menu_FilePrintSamples
        {
            get { return ResourceManager.GetString("Menu_FilePrintSamples", resourceCulture); }
        }

        internal static string Menu_Maintain
        {
            get { return ResourceManager.GetString("Menu_Maintain", resourceCulture); }
        }

        internal static string Menu_nanoACQUITY_Parameters
        {
            get { return ResourceManager.GetString("Menu_nanoACQUITY_Parameters", resourceCulture); }
        }

        internal static string Menu_NewMethod
        {
            get { return ResourceManager.GetString("Menu_NewMethod", resourceCulture); }
        }

        internal static string Menu_NewSampleList
        {
            get { return ResourceManager.GetString("Menu_NewSampleList", resourceCulture); }
        }

        internal static string Menu_OpenMethod
        {
            get { return ResourceManager.GetString("Menu_OpenMethod", resourceCulture); }
        }

        internal static string Menu_OpenProject
        {
            get { return ResourceManager.GetString("Menu_OpenProject", resourceCulture); }
        }

        internal static string Menu_OpenSampleList
        {
            get { return ResourceManager.GetString("Menu_OpenSampleList", resourceCulture); }
        }

        internal static string Menu_ResetSystem
        {
            get { return ResourceManager.GetString("Menu_ResetSystem", resourceCulture); }
        }

        internal static string Menu_Samples
        {
            get { return ResourceManager.GetString("Menu_Samples", resourceCulture); }
        }

        internal static string Menu_SamplesPause
        {
            get { return ResourceManager.GetString("Menu_SamplesPause", resourceCulture); }
        }

        internal static string Menu_SamplesPlateConfiguration
        {
            get { return ResourceManager.GetString("Menu_SamplesPlateConfiguration", resourceCulture); }
        }

        internal static string Menu_SamplesStart
        {
            get { return ResourceManager.GetString("Menu_SamplesStart", resourceCulture); }
        }

        internal static string Menu_SamplesStop
        {
            get { return ResourceManager.GetString("Menu_SamplesStop", resourceCulture); }
        }

        internal static string Menu_SaveAsSampleList
        {
            get { return ResourceManager.GetString("Menu_SaveAsSampleList", resourceCulture); }
        }

        internal static string Menu_SaveMethod
        {
            get { return ResourceManager.GetString("Menu_SaveMethod", resourceCulture); }
        }

        internal static string Menu_SaveMethodAs
        {
            get { return ResourceManager.GetString("Menu_SaveMethodAs", resourceCulture); }
        }

        internal static string Menu_SaveSampleList
        {
            get { return ResourceManager.GetString("Menu_SaveSampleList", resourceCulture); }
        }

        internal static string Menu_Troubleshoot
        {
            get { return ResourceManager.GetString("Menu_Troubleshoot", resourceCulture); }
        }

        internal static string Method_Untitled
        {
            get { return ResourceManager.GetString("Method_Untitled", resourceCulture); }
        }

        internal static string MethodChanged
        {
            get { return ResourceManager.GetString("MethodChanged", resourceCulture); }
        }

        internal static string Methods_FileFilter
        {
            get { return ResourceManager.GetString("Methods_FileFilter", resourceCulture); }
        }

        internal static string ModifiedIndicator
        {
            get { return ResourceManager.GetString("ModifiedIndicator", resourceCulture); }
        }

        internal static string Navigator_Methods
        {
            get { return ResourceManager.GetString("Navigator_Methods", resourceCulture); }
        }

        internal static string Plates_FileFilter
        {
            get { return ResourceManager.GetString("Plates_FileFilter", resourceCulture); }
        }

        internal static string Popup_CopyRow
        {
            get { return ResourceManager.GetString("Popup_CopyRow", resourceCulture); }
        }

        internal static string Popup_CutRow
        {
            get { return ResourceManager.GetString("Popup_CutRow", resourceCulture); }
        }

        internal static string Popup_DeleteRow
        {
            get { return ResourceManager.GetString("Popup_DeleteRow", resourceCulture); }
        }

        internal static string Popup_InsertRow
        {
            get { return ResourceManager.GetString("Popup_InsertRow", resourceCulture); }
        }

        internal static string Popup_PasteRow
        {
            get { return ResourceManager.GetString("Popup_PasteRow", resourceCulture); }
        }

        internal static string PrintTitle
        {
            get { return ResourceManager.GetString("PrintTitle", resourceCulture); }
        }

        internal static string Prompt_WorkingDirectory
        {
            get { return ResourceManager.GetString("Prompt_WorkingDirectory", resourceCulture); }
        }

        internal static string SampleNameFormat
        {
            get { return ResourceManager.GetString("SampleNameFormat", resourceCulture); }
        }

        internal static string Samples
        {
            get { return ResourceManager.GetString("Samples", resourceCulture); }
        }

        internal static string Samples_FileFilter
        {
            get { return ResourceManager.GetString("Samples_FileFilter", resourceCulture); }
        }

        internal static string Samples_InjectionStatus
        {
            get { return ResourceManager.GetString("Samples_InjectionStatus", resourceCulture); }
        }

        internal static string Samples_InjectionStatusShort
        {
            get { return ResourceManager.GetString("Samples_InjectionStatusShort", resourceCulture); }
        }

        internal static string Samples_SaveError
        {
            get { return ResourceManager.GetString("Samples_SaveError", resourceCulture); }
        }

        internal static string Samples_Untitled
        {
            get { return ResourceManager.GetString("Samples_Untitled", resourceCulture); }
        }

        internal static string SamplesCannotStart
        {
            get { return ResourceManager.GetString("SamplesCannotStart", resourceCulture); }
        }

        internal static string SamplesCannotStartCaption
        {
            get { return ResourceManager.GetString("SamplesCannotStartCaption", resourceCulture); }
        }

        internal static string SamplesChanged
        {
            get { return ResourceManager.GetString("SamplesChanged", resourceCulture); }
        }

        internal static string SamplesForm_Caption
        {
            get { return ResourceManager.GetString("SamplesForm_Caption", resourceCulture); }
        }

        internal static string SamplesPaused
        {
            get { return ResourceManager.GetString("SamplesPaused", resourceCulture); }
        }

        internal static string SaveChanges
        {
            get { return ResourceManager.GetString("SaveChanges", resourceCulture); }
        }

        internal static string SaveChangesCaption
        {
            get { return ResourceManager.GetString("SaveChangesCaption", resourceCulture); }
        }

        internal static string Standards
        {
            get { return ResourceManager.GetString("Standards", resourceCulture); }
        }

        internal static string TellUserToResetSystem
        {
            get { return ResourceManager.GetString("TellUserToResetSystem", resourceCulture); }
        }

        internal static string TextFontStyle
        {
            get { return ResourceManager.GetString("TextFontStyle", resourceCulture); }
        }

        internal static string ToolBarButton_Pause
        {
            get { return ResourceManager.GetString("ToolBarButton_Pause", resourceCulture); }
        }

        internal static string ToolBarButton_Pause_Tooltip
        {
            get { return ResourceManager.GetString("ToolBarButton_Pause_Tooltip", resourceCulture); }
        }

        internal static string ToolBarButton_Setup
        {
            get { return ResourceManager.GetString("ToolBarButton_Setup", resourceCulture); }
        }

        internal static string ToolBarButton_Setup_Tooltip
        {
            get { return ResourceManager.GetString("ToolBarButton_Setup_Tooltip", resourceCulture); }
        }

        internal static string ToolBarButton_Start
        {
            get { return ResourceManager.GetString("ToolBarButton_Start", resourceCulture); }
        }

        internal static string ToolBarButton_Start_Tooltip
        {
            get { return ResourceManager.GetString("ToolBarButton_Start_Tooltip", resourceCulture); }
        }

        internal static string ToolBarButton_Stop
        {
            get { return ResourceManager.GetString("ToolBarButton_Stop", resourceCulture); }
        }

        internal static string ToolBarButton_Stop_Tooltip
        {
            get { return ResourceManager.GetString("ToolBarButton_Stop_Tooltip", resourceCulture); }
        }
    }
}
