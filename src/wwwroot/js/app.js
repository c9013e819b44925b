window.scrollToElement = id => document.getElementById(id)?.scrollIntoView({ behavior: 'smooth' });

window.addEventListenerWithDotNetReference = reference =>
    window.addEventListener('pageshow', e => {
        if (e.persisted) {
            reference.invokeMethodAsync('ReloadData', { persisted: true });
        }
    });
