/*
 * Exposes form fields of a data window as properties typed __Usual, each passing straight through
 * to the inherited FIELDGET and FIELDPUT calls, keyed by a FormSymbols symbol. A read hands
 * FIELDGET a one-element array holding the symbol. A write hands FIELDPUT a two-element array with
 * the symbol first and the new value second. The properties keep no state of their own, so every
 * value lives wherever the window's field handling stores it. Most fields come in numbered runs:
 * datumod, datumdo, Pausal, POCDNI, saldo and Strava each carry suffixes 1 to 12 here.
 */
using ObvaRo;
using VO;

    public partial class W_JasleDS : DataWindow
    {
        /// <summary>
        /// Every property here is virtual, so a derived window can override a single name to check
        /// or convert a value while the rest keep the plain pass-through; an override that does not
        /// call the base accessor no longer reaches FIELDGET or FIELDPUT for that field.
        /// </summary>
        public virtual __Usual celkom5
        {
            // The getter builds a fresh one-element array on every read and returns FIELDGET's
            // result unchanged, so any type conversion or handling of empty values is left to
            // FIELDGET and the field it resolves, not to this accessor.
            get { return FIELDGET(new __Usual[] { FormSymbols._celkom5 }); }
            // The incoming value is copied into the local xValue and placed second in the array;
            // FIELDPUT receives the symbol at index 0 and the value at index 1, and swapping them
            // would pass the value where the symbol is expected.
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._celkom5, xValue }); }
        }

        /// <summary>
        /// celkom6 repeats the celkom5 pattern with only the symbol changed, so a property copied
        /// to add a field needs both its name and its FormSymbols member edited, or the copy keeps
        /// reading and writing the field of the property it came from.
        /// </summary>
        public virtual __Usual celkom6
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._celkom6 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._celkom6, xValue }); }
        }

        public virtual __Usual celkom7
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._celkom7 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._celkom7, xValue }); }
        }

        /// <summary>
        /// Each celkom accessor works alone, so reading celkom5 through celkom9 in turn makes five
        /// separate FIELDGET calls, and nothing in this code relates them to spolu or any other
        /// field.
        /// </summary>
        public virtual __Usual celkom8
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._celkom8 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._celkom8, xValue }); }
        }

        public virtual __Usual celkom9
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._celkom9 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._celkom9, xValue }); }
        }

        /// <summary>
        /// The d_ block (d_meno, d_mesto, d_priezvisko, d_psc, d_RC, d_ulica) has six unnumbered
        /// fields whose accessors are independent; updating several of them means several separate
        /// FIELDPUT calls, with no grouping or rollback in this code.
        /// </summary>
        public virtual __Usual d_meno
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._d_meno }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._d_meno, xValue }); }
        }

        public virtual __Usual d_mesto
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._d_mesto }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._d_mesto, xValue }); }
        }

        public virtual __Usual d_priezvisko
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._d_priezvisko }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._d_priezvisko, xValue }); }
        }

        public virtual __Usual d_psc
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._d_psc }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._d_psc, xValue }); }
        }

        /// <summary>
        /// The property name d_RC and its symbol _d_rc differ in case; the symbol alone picks the
        /// field, so renaming or recasing the property leaves the binding untouched, while editing
        /// the symbol rebinds it.
        /// </summary>
        public virtual __Usual d_RC
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._d_rc }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._d_rc, xValue }); }
        }

        public virtual __Usual d_ulica
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._d_ulica }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._d_ulica, xValue }); }
        }

        /// <summary>
        /// Members sit in name order, ignoring case, with digits compared as characters: datumdo1,
        /// datumdo10, datumdo11, datumdo12, then datumdo2 to datumdo9, because '1' sorts before
        /// '2'. Finding datumdo2 therefore means looking past the three two-digit entries.
        /// </summary>
        public virtual __Usual datumdo1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo1, xValue }); }
        }

        /// <summary>
        /// datumdo10 uses the symbol _datumdo10; when editing, check that the digits match in both
        /// the name and the symbol, since a wrong suffix binds the property to a sibling field and
        /// this code raises no error.
        /// </summary>
        public virtual __Usual datumdo10
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo10 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo10, xValue }); }
        }

        public virtual __Usual datumdo11
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo11 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo11, xValue }); }
        }

        public virtual __Usual datumdo12
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo12 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo12, xValue }); }
        }

        /// <summary>
        /// datumdo2 comes after datumdo12 only because of text ordering; its position in the file
        /// has no effect on which field it binds, since FormSymbols._datumdo2 alone decides that.
        /// </summary>
        public virtual __Usual datumdo2
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo2 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo2, xValue }); }
        }

        public virtual __Usual datumdo3
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo3 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo3, xValue }); }
        }

        public virtual __Usual datumdo4
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo4 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo4, xValue }); }
        }

        public virtual __Usual datumdo5
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo5 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo5, xValue }); }
        }

        public virtual __Usual datumdo6
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo6 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo6, xValue }); }
        }

        public virtual __Usual datumdo7
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo7 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo7, xValue }); }
        }

        public virtual __Usual datumdo8
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo8 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo8, xValue }); }
        }

        public virtual __Usual datumdo9
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumdo9 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumdo9, xValue }); }
        }

        /// <summary>
        /// The datumod run pairs with the datumdo run by suffix, so datumod3 and datumdo3 share
        /// suffix 3. Neither accessor reads the other, so any check relating the two values has to
        /// happen outside these properties.
        /// </summary>
        public virtual __Usual datumod1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod1, xValue }); }
        }

        /// <summary>
        /// datumod10 to datumod12 sit between datumod1 and datumod2 by the same text order; for
        /// example, the tenth member by suffix is the second property in the run.
        /// </summary>
        public virtual __Usual datumod10
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod10 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod10, xValue }); }
        }

        public virtual __Usual datumod11
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod11 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod11, xValue }); }
        }

        public virtual __Usual datumod12
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod12 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod12, xValue }); }
        }

        public virtual __Usual datumod2
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod2 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod2, xValue }); }
        }

        public virtual __Usual datumod3
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod3 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod3, xValue }); }
        }

        public virtual __Usual datumod4
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod4 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod4, xValue }); }
        }

        public virtual __Usual datumod5
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod5 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod5, xValue }); }
        }

        public virtual __Usual datumod6
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod6 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod6, xValue }); }
        }

        public virtual __Usual datumod7
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod7 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod7, xValue }); }
        }

        public virtual __Usual datumod8
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod8 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod8, xValue }); }
        }

        public virtual __Usual datumod9
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._datumod9 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._datumod9, xValue }); }
        }

        /// <summary>
        /// KS maps to the lowercase symbol _ks, as every symbol in this file is lowercase, while
        /// the property names mix cases (KS, Prav, rodcis1); an uppercase name does not mean a
        /// different access path.
        /// </summary>
        public virtual __Usual KS
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._ks }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._ks, xValue }); }
        }

        /// <summary>
        /// P_DAN sorts before Pausal1 because '_' comes before 'a' when case is ignored. Like every
        /// accessor here it caches nothing, so two reads in a row each call FIELDGET.
        /// </summary>
        public virtual __Usual P_DAN
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._p_dan }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._p_dan, xValue }); }
        }

        /// <summary>
        /// Pausal1 opens another twelve-member run in the same text order: Pausal10 to Pausal12
        /// come right after Pausal1, and Pausal2 follows Pausal12.
        /// </summary>
        public virtual __Usual Pausal1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal1, xValue }); }
        }

        public virtual __Usual Pausal10
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal10 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal10, xValue }); }
        }

        public virtual __Usual Pausal11
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal11 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal11, xValue }); }
        }

        public virtual __Usual Pausal12
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal12 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal12, xValue }); }
        }

        public virtual __Usual Pausal2
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal2 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal2, xValue }); }
        }

        public virtual __Usual Pausal3
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal3 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal3, xValue }); }
        }

        public virtual __Usual Pausal4
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal4 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal4, xValue }); }
        }

        public virtual __Usual Pausal5
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal5 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal5, xValue }); }
        }

        public virtual __Usual Pausal6
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal6 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal6, xValue }); }
        }

        public virtual __Usual Pausal7
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal7 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal7, xValue }); }
        }

        public virtual __Usual Pausal8
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal8 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal8, xValue }); }
        }

        public virtual __Usual Pausal9
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pausal9 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pausal9, xValue }); }
        }

        /// <summary>
        /// POCDNI1 to POCDNI12 have uppercase names but lowercase symbols _pocdni1 to _pocdni12.
        /// Nothing in this code indexes a run by number, so code needing the nth value must pick
        /// the property by name, for example POCDNI7 for n = 7.
        /// </summary>
        public virtual __Usual POCDNI1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni1, xValue }); }
        }

        public virtual __Usual POCDNI10
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni10 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni10, xValue }); }
        }

        public virtual __Usual POCDNI11
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni11 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni11, xValue }); }
        }

        public virtual __Usual POCDNI12
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni12 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni12, xValue }); }
        }

        public virtual __Usual POCDNI2
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni2 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni2, xValue }); }
        }

        public virtual __Usual POCDNI3
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni3 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni3, xValue }); }
        }

        public virtual __Usual POCDNI4
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni4 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni4, xValue }); }
        }

        public virtual __Usual POCDNI5
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni5 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni5, xValue }); }
        }

        public virtual __Usual POCDNI6
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni6 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni6, xValue }); }
        }

        public virtual __Usual POCDNI7
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni7 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni7, xValue }); }
        }

        public virtual __Usual POCDNI8
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni8 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni8, xValue }); }
        }

        public virtual __Usual POCDNI9
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pocdni9 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pocdni9, xValue }); }
        }

        /// <summary>
        /// POZN, like every setter here, takes any __Usual; nothing in the setter limits type,
        /// length or range, so what reaches the field is whatever FIELDPUT accepts.
        /// </summary>
        public virtual __Usual POZN
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._pozn }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._pozn, xValue }); }
        }

        /// <summary>
        /// Prav sits between POZN and PRIEZVISKO because names are ordered ignoring case: "prav"
        /// sorts after "pozn" since 'r' follows 'o', and before "priezvisko" since 'a' precedes
        /// 'i'.
        /// </summary>
        public virtual __Usual Prav
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._prav }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._prav, xValue }); }
        }

        /// <summary>
        /// PRIEZVISKO and d_priezvisko bind distinct symbols, _priezvisko and _d_priezvisko, so
        /// they are separate fields, and this code never copies a value from one to the other.
        /// </summary>
        public virtual __Usual PRIEZVISKO
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._priezvisko }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._priezvisko, xValue }); }
        }

        /// <summary>
        /// RODCIS, rodcis1 and d_RC map to _rodcis, _rodcis1 and _d_rc, three separately stored
        /// fields; writing one through these accessors leaves the other two as they were.
        /// </summary>
        public virtual __Usual RODCIS
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._rodcis }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._rodcis, xValue }); }
        }

        /// <summary>
        /// rodcis1 carries a numeric suffix but starts no run. It is a single field placed after
        /// RODCIS purely by name order, and its symbol _rodcis1 has to be kept distinct from
        /// _rodcis.
        /// </summary>
        public virtual __Usual rodcis1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._rodcis1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._rodcis1, xValue }); }
        }

        /// <summary>
        /// saldo1 starts another twelve-member run. The getter returns the FIELDGET result as it
        /// is, so arithmetic over the run, such as summing saldo1 to saldo12, has to be done by the
        /// caller on the __Usual values it gets back.
        /// </summary>
        public virtual __Usual saldo1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo1, xValue }); }
        }

        public virtual __Usual saldo10
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo10 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo10, xValue }); }
        }

        public virtual __Usual saldo11
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo11 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo11, xValue }); }
        }

        public virtual __Usual saldo12
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo12 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo12, xValue }); }
        }

        public virtual __Usual saldo2
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo2 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo2, xValue }); }
        }

        public virtual __Usual saldo3
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo3 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo3, xValue }); }
        }

        public virtual __Usual saldo4
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo4 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo4, xValue }); }
        }

        public virtual __Usual saldo5
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo5 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo5, xValue }); }
        }

        public virtual __Usual saldo6
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo6 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo6, xValue }); }
        }

        public virtual __Usual saldo7
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo7 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo7, xValue }); }
        }

        public virtual __Usual saldo8
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo8 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo8, xValue }); }
        }

        public virtual __Usual saldo9
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._saldo9 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._saldo9, xValue }); }
        }

        /// <summary>
        /// spolu stands alone between the saldo and Strava runs. No accessor here computes it from
        /// other fields, so keeping it consistent with values such as the saldo run is left to the
        /// caller.
        /// </summary>
        public virtual __Usual spolu
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._spolu }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._spolu, xValue }); }
        }

        /// <summary>
        /// Strava1 to Strava12 follow the same text order, so Strava10, Strava11 and Strava12
        /// appear between Strava1 and Strava2.
        /// </summary>
        public virtual __Usual Strava1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava1, xValue }); }
        }

        public virtual __Usual Strava10
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava10 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava10, xValue }); }
        }

        public virtual __Usual Strava11
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava11 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava11, xValue }); }
        }

        public virtual __Usual Strava12
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava12 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava12, xValue }); }
        }

        public virtual __Usual Strava2
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava2 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava2, xValue }); }
        }

        public virtual __Usual Strava3
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava3 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava3, xValue }); }
        }

        public virtual __Usual Strava4
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava4 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava4, xValue }); }
        }

        public virtual __Usual Strava5
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava5 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava5, xValue }); }
        }

        public virtual __Usual Strava6
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava6 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava6, xValue }); }
        }

        public virtual __Usual Strava7
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava7 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava7, xValue }); }
        }

        public virtual __Usual Strava8
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava8 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava8, xValue }); }
        }

        public virtual __Usual Strava9
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._strava9 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._strava9, xValue }); }
        }

        /// <summary>
        /// UBYTKAP reads and writes the symbol _ubytkap. The setter is void and discards anything
        /// FIELDPUT returns, so a write through this property gives the caller no result to check.
        /// </summary>
        public virtual __Usual UBYTKAP
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._ubytkap }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._ubytkap, xValue }); }
        }

        /// <summary>
        /// The uhrady run in this file holds uhrady1, uhrady10, uhrady11 and uhrady12, kept in the
        /// same text order as the other runs.
        /// </summary>
        public virtual __Usual uhrady1
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._uhrady1 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._uhrady1, xValue }); }
        }

        public virtual __Usual uhrady10
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._uhrady10 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._uhrady10, xValue }); }
        }

        public virtual __Usual uhrady11
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._uhrady11 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._uhrady11, xValue }); }
        }

        /// <summary>
        /// uhrady12 is the last accessor in this part of the class. A new accessor placed by name,
        /// such as uhrady13, would go right after it, because '3' sorts after '2' in the second
        /// digit.
        /// </summary>
        public virtual __Usual uhrady12
        {
            get { return FIELDGET(new __Usual[] { FormSymbols._uhrady12 }); }
            set { __Usual xValue = value; FIELDPUT(new __Usual[] { FormSymbols._uhrady12, xValue }); }
        }
    }
