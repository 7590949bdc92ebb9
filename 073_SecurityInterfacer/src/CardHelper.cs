namespace SecurityInterfacer
{
    static class CardHelper
    {
        public static void SelectCardsInElevator(JobFile.JobFile job,
            ElevatorFile elevator)
        {
            if (job == null || elevator == null)
                return;

            JobFile.Card elevCard;
            foreach (JobFile.Card card in job.Cards) {
                elevCard = elevator.Cards.FindMatchingCard(card);
                // if there is a card in the table with the same face value
                if (elevCard != null)
                {
                    // Both branches set the flag, so running this again after the elevator file
                    // changes clears marks left from a previous pass.
                    card.InElevatorFile = true;
                    card.UserName = elevCard.UserName;
                }
                else
                {
                    card.InElevatorFile = false;
                }
            }
        }

        public static void ImportCards(JobFile.JobFile job, string fileName)
        {
            if (job == null)
                return;

            // if the file was not selected
            if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName))
                return;

            bool fileAdded = false;

            // open the file with the list of cards
            JobFile.JobFile newJob = new JobFile.JobFile();
            newJob.Open(fileName);

            foreach (JobFile.Card card in newJob.Cards) {
                // if current card's face value is not found in job's cards collection
                if (job.Cards.FindMatchingCard(card) == null) {
                    // Floor access is rebuilt from relay access through the current elevator, so
                    // an elevator must be selected before importing.
                    card.TotalFloorAccess =
                        ApplicationData.CurrentElevator.GetFloors(card.TotalRelayAccess);
                    job.Cards.Add(card);
                    fileAdded = true;
                }
            }

            // if at least a single card was added
            if (fileAdded)
                job.OnPropChanged("Cards");
        }
    }
}
