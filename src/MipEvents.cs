/*
 * Declares, as static data, one event group and thirty event types for the VideoOS platform, plus
 * two nine-entry lists: event names and regular expressions that match message text. All members
 * are static fields that C# initialises top to bottom when the class is first used. Each EventType
 * therefore reads EventTypeMessages and SyvaLiaDefinition.SyvaLiaKind at that moment.
 * ListOfEventTypes then gathers the thirty instances into one list. Every type shares the same
 * group ID and source kind, so all of them sit under one group and attach to items of the plugin's
 * own kind.
 */
using System;
using System.Collections.Generic;
using VideoOS.Platform.Data;

namespace SyvaLia
{
    /// <summary>
    /// Holds only static fields, so one copy is shared across the process. Their initialisers run
    /// in declaration order, so EventTypeMessages must stay above the EventType fields that index
    /// it, and ListOfEventTypes must stay below them. If EventTypeMessages were moved below, the
    /// Count checks would run on a null list and type initialisation would fail. If
    /// ListOfEventTypes were moved above, it would collect thirty nulls.
    /// </summary>
    public static class MipEvents
    {
        //One ID needed per event group (banner on Smart Client).
        public static Guid SyvaLiaEventGroupId_Device = new Guid("48b9d45e-80de-458b-ad26-81f077ea6728");
        //the Group struct that ties the ID with a name.
        public static EventGroup EventGroupDevice = new EventGroup() { ID = SyvaLiaEventGroupId_Device, Name = "Lormerio Events" };

        /// <summary>
        /// Starts false, and nothing in this class changes it, so it only becomes true when other
        /// code sets it.
        /// </summary>
        public static bool hasTheConfigLoaded = false; //this tells us if the plugin config has loaded.

        //One of these per event.
        public static List<string> EventTypeMessages = new List<string>() {
            "Authentication",
            "Failed-Authentication",
            "Boot",
            "Configuration",
            "Digital-Input",
            "Failed-Configuration",
            "Link-Status",
            "Network",
            "PoE"
        };
        /// <summary>
        /// Holds nine patterns, the same count and order as EventTypeMessages; for example, entry
        /// 4, "DI [0-9] change", matches "DI 3 change" and sits at the same index as
        /// "Digital-Input". Grouped alternations let one pattern cover several phrases:
        /// "(saved|restored) (running|default|backup) config" matches "restored backup config", and
        /// "loop( is)? detected" matches both "loop detected" and "loop is detected". None is
        /// anchored with ^ or $, and the last is just "PoE", so that word anywhere in the text
        /// matches.
        /// </summary>
        public static List<string> EventTypeRegularExpressions = new List<string>() {
            @"(Login passed for user|logout through|Password of user|Management IP address was changed)",
            @"(Access management filter reject|Bad password attempt for user|RADIUS|Port Security Limit Control)",
            @"(cold boot|warm boot)",
            @"((saved|restored) (running|default|backup) config|succeed to (download|upload) configuration)",
            @"DI [0-9] change",
            @"(failed to download configuration|Firmware Upgrade Failed)",
            @"Link (up|down) on port",
            @"(loop( is)? detected|LACP was enabled on port|SFP module)",
            @"PoE"
        };

        //ID's can be randomly generated or should be unique to event so they don't overwrite each other.
        public static EventType EventType01 = new EventType() { ID = new Guid("744b9068-295e-426d-84ca-16a9a31fed10"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 0 ? EventTypeMessages[0] : "Event Type For Future Use 1"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        /// <summary>
        /// Index 1 is below the list count of nine, so this type's message is
        /// "Failed-Authentication". Each type gets its own new SourceKinds list holding only the
        /// plugin kind, which is also its default source kind.
        /// </summary>
        public static EventType EventType02 = new EventType() { ID = new Guid("7d818859-81a6-412d-a094-648a931c70c1"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 1 ? EventTypeMessages[1] : "Event Type For Future Use 2"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        /// <summary>
        /// Reading SyvaLiaDefinition.SyvaLiaKind runs that class's static constructor first, if it
        /// has not run yet. That constructor loads the tree images, so a failure there also stops
        /// MipEvents from initialising.
        /// </summary>
        public static EventType EventType03 = new EventType() { ID = new Guid("0176d1d9-1a63-4558-b91d-3061c04c0fea"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 2 ? EventTypeMessages[2] : "Event Type For Future Use 3"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType04 = new EventType() { ID = new Guid("e0662ef9-8d55-4101-9b0d-f95eac4bece9"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 3 ? EventTypeMessages[3] : "Event Type For Future Use 4"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType05 = new EventType() { ID = new Guid("9ff64f30-060d-4a07-a576-2d795cd362a1"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 4 ? EventTypeMessages[4] : "Event Type For Future Use 5"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType06 = new EventType() { ID = new Guid("6e5d46e0-b793-4fa8-b936-c7ec4c0b5cae"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 5 ? EventTypeMessages[5] : "Event Type For Future Use 6"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType07 = new EventType() { ID = new Guid("3c43e8fe-438e-4cf9-89b5-45f344351fa5"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 6 ? EventTypeMessages[6] : "Event Type For Future Use 7"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType08 = new EventType() { ID = new Guid("3f15bf1b-8bed-4982-af16-f60e6631889b"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 7 ? EventTypeMessages[7] : "Event Type For Future Use 8"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        /// <summary>
        /// Traced: 9 &gt; 8 is true, so this type takes EventTypeMessages[8], which is "PoE". This
        /// is the last type that gets a real name from the list.
        /// </summary>
        public static EventType EventType09 = new EventType() { ID = new Guid("56ea7140-8c0a-49e3-8b87-77f2b81f1bad"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 8 ? EventTypeMessages[8] : "Event Type For Future Use 9"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        /// <summary>
        /// Traced: 9 &gt; 9 is false, so this type gets the fallback message "Event Type For Future
        /// Use 10". The same holds for every type up to 30. Appending a tenth name to
        /// EventTypeMessages gives this type that name the next time the class initialises, with no
        /// change needed here.
        /// </summary>
        public static EventType EventType10 = new EventType() { ID = new Guid("62d66a66-578a-4b51-84b2-5ac901465fb6"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 9 ? EventTypeMessages[9] : "Event Type For Future Use 10"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType11 = new EventType() { ID = new Guid("701b7fd8-3110-4f81-b713-db2ab66a7c17"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 10 ? EventTypeMessages[10] : "Event Type For Future Use 11"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType12 = new EventType() { ID = new Guid("639c4ef6-2b0a-4f1b-a8e4-6a1d0cbf2bd2"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 11 ? EventTypeMessages[11] : "Event Type For Future Use 12"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType13 = new EventType() { ID = new Guid("b0f4b7de-05cb-4b3c-9b79-24e00c03d7ac"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 12 ? EventTypeMessages[12] : "Event Type For Future Use 13"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType14 = new EventType() { ID = new Guid("11b7a8da-7eca-48ac-97af-b25900ec0066"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 13 ? EventTypeMessages[13] : "Event Type For Future Use 14"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType15 = new EventType() { ID = new Guid("f49b4206-13c9-4113-94f6-5eebe64c1e47"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 14 ? EventTypeMessages[14] : "Event Type For Future Use 15"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType16 = new EventType() { ID = new Guid("e089e776-8a72-40a5-b7c8-435f1c2b8b19"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 15 ? EventTypeMessages[15] : "Event Type For Future Use 16"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType17 = new EventType() { ID = new Guid("f9be33ec-5812-402d-a176-ce99e1eb2e11"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 16 ? EventTypeMessages[16] : "Event Type For Future Use 17"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType18 = new EventType() { ID = new Guid("22517eaa-5ec4-49d9-9784-4d3b8228d528"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 17 ? EventTypeMessages[17] : "Event Type For Future Use 18"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        /// <summary>
        /// Still falls back ("Event Type For Future Use 19") because index 18 is past the nine
        /// names. Its GUID differs from the others, so it stays a distinct type even though it has
        /// no real message yet.
        /// </summary>
        public static EventType EventType19 = new EventType() { ID = new Guid("9c6b22f8-a589-4057-a176-97035fe0ebbb"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 18 ? EventTypeMessages[18] : "Event Type For Future Use 19"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType20 = new EventType() { ID = new Guid("aca866e1-fd76-4c74-9b3a-761093f2a43a"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 19 ? EventTypeMessages[19] : "Event Type For Future Use 20"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType21 = new EventType() { ID = new Guid("41fcfbef-342b-482e-b2db-9ab133044a19"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 20 ? EventTypeMessages[20] : "Event Type For Future Use 21"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType22 = new EventType() { ID = new Guid("c53adc39-ece0-40e0-a8b2-6bbeeafa4fb1"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 21 ? EventTypeMessages[21] : "Event Type For Future Use 22"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType23 = new EventType() { ID = new Guid("4d9f4417-7ca2-46a4-a221-74474c914aac"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 22 ? EventTypeMessages[22] : "Event Type For Future Use 23"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType24 = new EventType() { ID = new Guid("c1efbbe0-fcd9-4496-940e-5eac2bb8eb00"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 23 ? EventTypeMessages[23] : "Event Type For Future Use 24"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType25 = new EventType() { ID = new Guid("8f12e364-08d5-40a1-8196-d37adb2b0e26"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 24 ? EventTypeMessages[24] : "Event Type For Future Use 25"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType26 = new EventType() { ID = new Guid("b7512dd0-fe4a-4a48-80c6-f0d6a43fd76a"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 25 ? EventTypeMessages[25] : "Event Type For Future Use 26"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType27 = new EventType() { ID = new Guid("782709db-2302-44ae-84d6-3ca2419a176f"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 26 ? EventTypeMessages[26] : "Event Type For Future Use 27"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType28 = new EventType() { ID = new Guid("fe9454bd-6e36-44e4-809e-19c0653ac5da"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 27 ? EventTypeMessages[27] : "Event Type For Future Use 28"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        public static EventType EventType29 = new EventType() { ID = new Guid("9f96c351-a92a-4563-a18f-d38423a492da"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 28 ? EventTypeMessages[28] : "Event Type For Future Use 29"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };
        /// <summary>
        /// The last reserved slot; 9 &gt; 29 is false, so its message is "Event Type For Future Use
        /// 30". A thirty-first type needs a new field with its own GUID and an entry in
        /// ListOfEventTypes, or the list will not include it.
        /// </summary>
        public static EventType EventType30 = new EventType() { ID = new Guid("3b0b6fb4-af5d-4416-9c37-cc8fac143e9e"), GroupID = SyvaLiaEventGroupId_Device, Message = (EventTypeMessages.Count > 29 ? EventTypeMessages[29] : "Event Type For Future Use 30"), SourceKinds = new List<Guid>() { SyvaLiaDefinition.SyvaLiaKind }, DefaultSourceKind = SyvaLiaDefinition.SyvaLiaKind };

        //add a collection for supplying the cofiguration collections with an easy list of all.
        public static List<EventType> ListOfEventTypes = new List<EventType>() {
            EventType01,
            EventType02,
            EventType03,
            EventType04,
            EventType05,
            EventType06,
            EventType07,
            EventType08,
            EventType09,
            EventType10,
            EventType11,
            EventType12,
            EventType13,
            EventType14,
            EventType15,
            EventType16,
            EventType17,
            EventType18,
            EventType19,
            EventType20,
            EventType21,
            EventType22,
            EventType23,
            EventType24,
            EventType25,
            EventType26,
            EventType27,
            EventType28,
            EventType29,
            EventType30
        };
    }
}
