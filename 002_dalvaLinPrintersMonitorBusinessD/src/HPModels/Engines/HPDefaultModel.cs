/*
 * Builds one printer's counter list by running several counter loaders in a fixed priority order
 * and merging what they produce. Every loader writes into the shared _printerAdd.CountersList.
 * After each run, AddCountertsToMainListIfNotContains copies over only counters whose type is not
 * yet in a local main list, and the shared list is then cleared for the next loader. The model
 * name picks the first route (FS or XML), and later loaders run only while key types such as
 * Total_A4_Units are still missing. Overlapping totals are pruned before the merged list is
 * written back.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Enums;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    public class HPDefaultModel : HPStatistics
    {
        /// <summary>
        /// Stores the device that every loader created below receives, so they all read from and
        /// write into the same CountersList.
        /// </summary>
        public HPDefaultModel(PrinterDevice printerDevice)
        {
            _printerAdd = printerDevice;
        }

        #region HP Counters
        /// <summary>
        /// Adds nothing of its own and defers entirely to the base supply loading.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }


        /// <summary>
        /// Ordem dos agrupamentos de contadores a serem carregados
        /// 1) Future Smart (os XMLs auxiliam)
        /// 2) Roteador de XMLs
        /// 3) A4 equivalents (os XMLs auxiliam)
        /// 4) Roteador de Paginas
        /// 5) Contadores de 4a cor (todos, todas as tintas existentes)
        /// </summary>
        public override void LoadCountersList()
        {
            // Holds at most one counter per CounterType; the first loader to supply a type wins,
            // so the loader order below sets priority.
            List<Counter> mainList = new List<Counter>();
            PrinterDevice.CountersList = new List<Counter>();

            #region Roteamento FS e XMLs

            // For example, "LaserJet Pro M404" gives "XML" and "LaserJet Enterprise M607" gives
            // "FS".
            string hpRule = GetHPRule(_printerAdd.Model);

            switch (hpRule)
            {
                case "FS":
                    // Both loaders append to the shared list before a single merge, so if both
                    // produce the same type, the one added first is kept.
                    new HPFutureSmartDefault(_printerAdd).LoadCountersList();
                    new HPScan(_printerAdd).LoadCountersList();
                    AddCountertsToMainListIfNotContains(mainList);
                    // Clearing is required, or the next merge would copy these counters again and
                    // mix them with the next loader's output.
                    _printerAdd.CountersList.Clear();
                    break;
                case "XML":
                    // Any exception from fetching or parsing the XML is swallowed. If it is thrown
                    // before the merge, nothing from this route reaches mainList, and the clear
                    // still runs.
                    try
                    {
                        new HPDefaultXMLModel(_printerAdd).LoadCountersList();
                        new HPScanXml(_printerAdd).LoadCountersList();
                        AddCountertsToMainListIfNotContains(mainList);
                    }
                    catch
                    {
                    }
                    _printerAdd.CountersList.Clear();
                    break;
            }

            //Roteador de fallback
            if (hpRule.Equals("FS") && !HasCounter(CounterType.Total_A4_Units, mainList))
            {
                new HPDefaultXMLModel(_printerAdd).LoadCountersList();
                new HPScanXml(_printerAdd).LoadCountersList();
                AddCountertsToMainListIfNotContains(mainList);
                _printerAdd.CountersList.Clear();
            }
            #endregion

            #region Roteamento novo A4 Units e Legado
            // Runs when neither route supplied A4-equivalent totals, as with an exception in the
            // XML route.
            if (!HasCounter(CounterType.Total_A4_Units, mainList))
            {
                new HPNewA4Units(_printerAdd).LoadCountersList();
                AddCountertsToMainListIfNotContains(mainList);
                _printerAdd.CountersList.Clear();


                // Per-paper counters are the last resort and are built only when no engine-cycle
                // or total count exists yet.
                if (!HasCounter(CounterType.Engine_Cycles, mainList) && !HasCounter(CounterType.Total, mainList))
                {
                    HpPapersList hpPapersList = new HpPapersList();
                    var papersList = hpPapersList.GetPaperList(_printerAdd);
                    // GetCounters writes through Statistic.AddCounter into the shared list, so the
                    // same merge-and-clear applies.
                    GetCounters(papersList);

                    AddCountertsToMainListIfNotContains(mainList);
                    _printerAdd.CountersList.Clear();
                }
            }
            #endregion

            #region Counters de Cor

            // Runs on every route, so colour counters are added whatever happened above, subject
            // only to the per-type dedupe.
            new HPFourthAccentCountersRule(_printerAdd).LoadCountersList();
            AddCountertsToMainListIfNotContains(mainList);
            _printerAdd.CountersList.Clear();

            //Cópia da lista para não ter problemas na remoção
            var mainListCopy = new List<Counter>(mainList);


            #endregion

            #region Remoção de Totalizadores

            //Remove os totalizadores HP caso possua totalizador do SNMP
            if (HasCounter(CounterType.Total, mainList))
            {
                // When Total is present, this drops Engine_Cycles, Print, Copy and Fax. Because
                // Engine_Cycles is removed here, the next block then finds none and does nothing.
                foreach (var counter in mainListCopy)
                {
                    if (counter.Type == CounterType.Engine_Cycles || counter.Type == CounterType.Print || counter.Type == CounterType.Copy || counter.Type == CounterType.Fax)
                    {
                        mainList.Remove(counter);
                    }
                }
            }

            //Remove os totalizadores HP caso possua totalizador de Engine_Cycles
            if (HasCounter(CounterType.Engine_Cycles, mainList))
            {
                // Reached with effect only when Total was absent; engine cycles then replace the
                // separate Print, Copy and Fax counters.
                foreach (var counter in mainListCopy)
                {
                    if (counter.Type == CounterType.Print || counter.Type == CounterType.Copy || counter.Type == CounterType.Fax)
                    {
                        mainList.Remove(counter);
                    }
                }
            }
            #endregion

            #region Adição na lista principal
            // The shared list was cleared after the last loader, so it ends up holding exactly the
            // merged and pruned counters.
            foreach (var counter in mainList)
            {
                _printerAdd.CountersList.Add(counter);
            }
            #endregion
        }


        #region Métodos Auxiliares

        /// <summary>
        /// Verifica o tipo de counter desejado
        /// </summary>
        /// <param name="counterType">Tipo de contador</param>
        /// <param name="mainList">Lista geral</param>
        /// <returns></returns>
        private bool HasCounter(CounterType counterType, List<Counter> mainList)
        {
            // Compares by type only; values are never looked at, and an empty list gives false.
            foreach (var counter in mainList)
            {
                if (counter.Type == counterType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each Papers value, builds a counter whose CounterType has the same name. Enum.Parse
        /// throws ArgumentException if no such name exists. A counter is added even when no paper
        /// entry matches, with all fields zero.
        /// </summary>
        private void GetCounters(List<HpPaper> papers)
        {
            Counter counterPaper;

            foreach (Papers paper in Enum.GetValues(typeof(Papers)))
            {
                List<HpPaper> papersList = papers.FindAll(x => x.PaperType == paper.ToString());

                counterPaper = new Counter((CounterType)Enum.Parse(typeof(CounterType), paper.ToString()));

                foreach (var item in papersList)
                {
                    int result;
                    // Text that does not parse leaves result at 0, so a bad value adds nothing
                    // rather than failing.
                    int.TryParse(item.Value, out result);
                    // Media of type "dimplex" is skipped in any letter case. MediaType and Color
                    // must not be null, since ToLower is called on them. Example: a color entry
                    // "10" and a mono entry "5" give Color 10, Mono 5, Total 15.
                    if (!item.MediaType.ToLower().Equals("dimplex"))
                    {
                        if (item.Color.ToLower().Equals("color"))
                        {
                            counterPaper.Color += result;
                        }
                        else
                        {
                            counterPaper.Mono += result;
                        }

                        counterPaper.Total += result;
                    }
                }
                Statistic.AddCounter(_printerAdd, counterPaper);
            }
        }

        /// <summary>
        /// Adiciona novos contadores ou mantém o mesmo caso o contador ja exista
        /// </summary>
        /// <param name="mainList">Lista principal de contadores</param>
        private void AddCountertsToMainListIfNotContains(List<Counter> mainList)
        {
            // Checks each new counter against mainList after earlier additions, so a repeated type
            // within the same batch is also dropped after its first occurrence.
            foreach (var newCounter in _printerAdd.CountersList)
            {
                if (!HasCounter(newCounter.Type, mainList))
                {
                    mainList.Add(newCounter);
                }
            }
        }

        /// <summary>
        /// Qual regra deverá ser adotada na impressora HP, para assim alternar os XMLs ou o FS
        /// </summary>
        /// <param name="model">Modelo da impressora</param>
        /// <returns></returns>
        private string GetHPRule(string model)
        {
            // Keywords are checked before the letter tests, and FS keywords before XML ones. "pro"
            // is a substring test, so any model containing those letters goes to XML.
            if (model.ToLower().Contains("enterprise") || model.ToLower().Contains("managed"))
            {
                return "FS"; //Roteamento para Future Smart
            }

            if (model.ToLower().Contains("professional") || model.ToLower().Contains("pro"))
            {
                return "XML"; //Roteamento para xmls
            }

            // The letter tests run only when no keyword matched; 'e' is checked before 'p'.
            if (HasLastLetter('e', model))
            {
                return "FS"; //Roteamento para Future Smart
            }

            if (HasLastLetter('p', model))
            {
                return "XML"; //Roteamento para xmls
            }

            // Any model that matches nothing falls back to FS.
            return "FS"; //Roteamento Padrão
        }

        /// <summary>
        /// Verifica se termina com as chaves
        /// </summary>
        /// <param name="letter"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool HasLastLetter(char letter, string model)
        {
            // Strips family words first, so their letters cannot match. The result is lowercased,
            // so the letter must be passed in lowercase.
            model = RemoveCommonWords(model);
            int index = model.ToLower().LastIndexOf(letter);
            if (index > -1)
            {
                try
                {
                    // True only when a letter or digit follows the last occurrence. If the letter
                    // is the final character, indexing past the end throws
                    // IndexOutOfRangeException, which is caught and gives false. Example:
                    // "LaserJet E60055" becomes " e60055", where 'e' is followed by '6', giving
                    // true.
                    if (char.IsLetterOrDigit(model[index + 1]))
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Remove palavras comuns encontradas no HP para evitar colisão de letras finais no modelo ex: 1102w e w no Final
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string RemoveCommonWords(string model)
        {
            //http://www8.hp.com/us/en/hp-information/legal/hp-trademark.html
            model = model.ToLower().Replace("mfp", string.Empty);
            // Each step works on the lowercased string, so matching ignores case. Example:
            // "LaserJet 1020" without this step would find the 'e' of "laserjet" followed by 't'
            // and report true; once stripped, " 1020" has no 'e'.
            model = model.ToLower().Replace("laserjet", string.Empty);
            model = model.ToLower().Replace("inkjet", string.Empty);
            model = model.ToLower().Replace("designjet", string.Empty);
            model = model.ToLower().Replace("designjet", string.Empty);
            model = model.ToLower().Replace("deskjet", string.Empty);
            model = model.ToLower().Replace("officejet", string.Empty);
            model = model.ToLower().Replace("pagewide", string.Empty);
            model = model.ToLower().Replace("photosmart", string.Empty);
            // The returned string is lowercased and keeps the spaces around the removed words.
            return model;
        }
        #endregion 
        #endregion
    }
}
