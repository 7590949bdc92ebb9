using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace GarteTo.Reporting.Ralvatix
{
	/// <summary>
	/// Declares the command line parser of your application.
	/// </summary>
	public class CommandLineParser
	{
		/// <summary>
        /// Ininializes a new instance of the <see cref="CommandLineParser"/> class with the specified arguments.
		/// </summary>
        /// <param name="args">An array of strings containing program arguments.</param>
		public CommandLineParser(string[] args)
		{
			_parameters = new StringDictionary();
			// Only one or two dashes at the very start of an argument mark it as a name, so "-out"
			// and "--out" split into an empty part and "out", and "value" stays one part.
			Regex spliter = new Regex(@"^-{1,2}", RegexOptions.IgnoreCase|RegexOptions.Compiled);
			// Strips one optional quote from each end. For example, "'C:\a b'" becomes C:\a b.
			Regex remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase|RegexOptions.Compiled);
 
			// Holds a name that is still waiting for its value.
			string lastName = null;

			foreach(string arg in args)
			{
				string[] parts = spliter.Split(arg, 3);
				switch(parts.Length)
				{
					// A bare argument becomes the value of the pending name. With no pending name
					// it is dropped. For a repeated name the first value wins.
					case 1:
						if(lastName != null)
						{
							if(!_parameters.ContainsKey(lastName))
							{
								parts[0] = remover.Replace(parts[0], "$1");
								_parameters.Add(lastName, parts[0]);
							}
							lastName = null;
						}
						break;
					// A new name turns the pending one into a flag with the value "true". For
					// example, "-v -out x" gives v="true" and out="x".
					case 2:
						if(lastName != null)
						{
							if(!_parameters.ContainsKey(lastName))
								_parameters.Add(lastName, "true");
						}
						lastName = parts[1];
						break;
					case 3:
						if(lastName != null)
						{
							if (!_parameters.ContainsKey(lastName))
								_parameters.Add(lastName, "true");
						}
						lastName = parts[1];
						if(!_parameters.ContainsKey(lastName))
						{
							parts[2] = remover.Replace(parts[2], "$1");
							_parameters.Add(lastName, parts[2]);
						}
						lastName = null;
						break;
				}
			}
			// A trailing name with nothing after it is also a flag.
			if(lastName!=null)
			{
				if(!_parameters.ContainsKey(lastName))
					_parameters.Add(lastName, "true");
			}
		}
 
		/// <summary>
        /// Gets the parameter parsed from the command line.
		/// </summary>
        /// <param name="paramName">A <see cref="string"/> contains the name of the parameter.
        ///         The parsing process result can be checked with the returned value.</param>
        /// <returns>A <see cref="string"/> containing the parameter value.</returns>
		public string this[string paramName] 
		{
			get
			{
				// A missing parameter gives null rather than an exception. StringDictionary stores
				// keys in lower case, so lookups ignore case.
				if(!_parameters.ContainsKey(paramName))
					return null;
				return _parameters[paramName];
			}
		}

		private readonly StringDictionary _parameters;
	}
}
