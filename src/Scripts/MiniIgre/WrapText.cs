using UnityEngine;

/// <summary>
/// Greedy word wrap: words are joined by single spaces and lines by '\n'. Words are never split, so
/// a word longer than the limit gets a line of its own.
/// </summary>
public class WrapText : MonoBehaviour {

    private int maxLineCharsMiniIgre = 12;
	private int maxLineCharsMiniIgreFortune = 25;
    /// <summary>
    /// Cache shared by all three methods. If the input equals the last output, it is returned as it
    /// is, even for a different width.
    /// </summary>
    private string wrappedText = string.Empty;

	/// <summary>
	/// duzina is the maximum line length in characters. text must not be null, or Split throws.
	/// </summary>
	public string SrediDuzinuTekstaCustom(string text,int duzina)
	{
		string jezik =  PlayerPrefs.GetString("jezik","Engleski");

		if (text != wrappedText)
		{
			int currentLength = 0;
			wrappedText = string.Empty;
			
			string line = string.Empty;
			char[] delimiters = new char[] { ' ', '\n', '\t' }; // split by more than one emilimter
			// Original newlines and tabs count as spaces. Repeated separators yield empty words
			// that still add a space, so "a  b" stays "a  b".
			string[] words = text.Split(delimiters);
			// Example with a limit of 12: "the quick brown fox" becomes "the quick" (9
			// characters), then "brown fox", because 9+1+5=15 is more than 12.
			for (int i = 0; i < words.Length; i++)
			{
				string word = words[i].Trim(); 
				// The first word always starts the line, even when it is longer than the limit.
				if (i == 0)
				{
					line = word;
					currentLength = word.Length;
				}
				else if (currentLength + (currentLength > 0 ? 1 : 0) + word.Length <= duzina)  // + 1 for space if there's
				{                                                                             // already a word on the line.
					// Add to accumulated line.
					if (currentLength > 0)
					{
						line += ' ';
						currentLength += 1;
					}
					
					line += word;
					currentLength += word.Length;
				}
				else
				{
					// Store the line and start a new one.
					if (wrappedText.Length > 0)
					{
						wrappedText += '\n';
					}
					wrappedText += line;
					line = word;
					currentLength = word.Length;
				}
			}
			
			// Store the last line
			if (currentLength > 0)
			{
				// Empty input leaves currentLength at 0, so the result is an empty string.
				if (wrappedText.Length > 0)
				{
					wrappedText += '\n';
				}
				wrappedText += line;
			}
			// Output and cache are now equal, so passing this result back in returns it unchanged.
			text = wrappedText;
		}
		

		return text;
	}

	/// <summary>
	/// Same algorithm with a limit of maxLineCharsMiniIgre (12).
	/// </summary>
	public string SrediDuzinuTeksta(string text)
    {

        if (text != wrappedText)
        {
            int currentLength = 0;
            wrappedText = string.Empty;

            string line = string.Empty;
            char[] delimiters = new char[] { ' ', '\n', '\t' }; // split by more than one emilimter
            string[] words = text.Split(delimiters);
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i].Trim(); 
                if (i == 0)
                {
                    line = word;
                    currentLength = word.Length;
                }
                else if (currentLength + (currentLength > 0 ? 1 : 0) + word.Length <= maxLineCharsMiniIgre)  // + 1 for space if there's
                {                                                                             // already a word on the line.
					// Add to accumulated line.
                    if (currentLength > 0)
                    {
                        line += ' ';
                        currentLength += 1;
                    }

                    line += word;
                    currentLength += word.Length;
                }
                else
                {
                    // Store the line and start a new one.
                    if (wrappedText.Length > 0)
                    {
                        wrappedText += '\n';
                    }
                    wrappedText += line;
                    line = word;
                    currentLength = word.Length;
                }
            }

			// Store the last line
			if (currentLength > 0)
			{
				if (wrappedText.Length > 0)
				{
					wrappedText += '\n';
				}
				wrappedText += line;
			}
			text = wrappedText;
		}
	

		return text;
    }

	/// <summary>
	/// Same algorithm with a limit of maxLineCharsMiniIgreFortune (25).
	/// </summary>
	public string SrediDuzinuTekstaCookie(string text)
	{

		if (text != wrappedText)
		{
			int currentLength = 0;
			wrappedText = string.Empty;
			
			string line = string.Empty;
			char[] delimiters = new char[] { ' ', '\n', '\t' }; // split by more than one emilimter
			string[] words = text.Split(delimiters);
			for (int i = 0; i < words.Length; i++)
			{
				string word = words[i].Trim(); 
				if (i == 0)
				{
					line = word;
					currentLength = word.Length;
				}
				else if (currentLength + (currentLength > 0 ? 1 : 0) + word.Length <= maxLineCharsMiniIgreFortune)  // + 1 for space if there's
				{                                                                             // already a word on the line.
					// Add to accumulated line.
					if (currentLength > 0)
					{
						line += ' ';
						currentLength += 1;
					}
					
					line += word;
					currentLength += word.Length;
				}
				else
				{
					// Store the line and start a new one.
					if (wrappedText.Length > 0)
					{
						wrappedText += '\n';
					}
					wrappedText += line;
					line = word;
					currentLength = word.Length;
				}
			}
			
			// Store the last line
			if (currentLength > 0)
			{
				if (wrappedText.Length > 0)
				{
					wrappedText += '\n';
				}
				wrappedText += line;
			}
			text = wrappedText;
		}
		

		return text;
	}
	
}
