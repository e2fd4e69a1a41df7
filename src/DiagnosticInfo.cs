/// <summary>
/// Creates a missing directory and any missing parents, adding a formatted message to details
/// before and after each one it creates, and picks a label from an environment variable or an
/// expanded template depending on elevation.
/// </summary>
class DiagnosticInfo
{
   public static void AppendDiagnosticDetails(string value, ref string details)
   {
      string decoded = null;
      if (value != null)
      {
         if (!DirectoryExistenceChecker.Exists(value))
         {
            details = StringAppender.Append(details, MessageFormatter.Format(StringTable.ouz(14730), value));
            decoded = DirectoryNameReader.GetDirectory(value);
            if (!DirectoryExistenceChecker.Exists(decoded))
            {
               // Missing parents are handled first: for a\b\c with only a present, the first
               // message for c comes first, then both messages for b, then the second message for
               // c.
               AppendDiagnosticDetails(decoded, ref details);
            }
            details = StringAppender.Append(details, MessageFormatter.Format(StringTable.ouz(14142), value));
            DirectoryCreator.Create(value);
         }
      }
   }

   public static string GetRuntimeLabel()
   {
      if (!ElevationChecker.IsElevated(ElevationInfo.GetCurrent()))
      {
         return EnvironmentVariableReader.GetEnvironmentVariable(StringTable.ouz(13985));
      }
      return ArgumentQuoteFormatter.ExpandEnvironmentVariables(StringTable.ouz(14013));
   }
}
